/// <summary>
/// Moves a bracket holding only commas or spaces, such as (,) or [, ,], from the generic part to
/// the front of the parameter part, and empties the generic part.
/// </summary>
internal static class ParameterParts
{
    public static void Convert_GenericPart_To_Applicable_Parameter_Part_If_Multidimensional_Array(ref string genericPart, ref string parameterPart)
    {
        if (genericPart.Length > 2 && (genericPart[0] == '(' || genericPart[0] == '[') && genericPart.Substring(1, genericPart.Length - 2).Trim(',', ' ').Length == 0)
        {
            parameterPart = genericPart + parameterPart;
            genericPart = "";
        }
    }
}
