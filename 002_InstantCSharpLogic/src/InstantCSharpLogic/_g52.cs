/// <summary>
/// Code language kinds; _g53 fixes its C# and Visual Basic values from these.
/// </summary>
internal enum _g52
{
    VisualBasic,
    CSharpCode,
    CPlusCode,
    JavaCode,
    PythonCode,
    FooCode
}
