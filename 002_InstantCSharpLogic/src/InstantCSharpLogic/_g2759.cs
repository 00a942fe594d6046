internal enum _g2759
{
    ApplicationEvents,
    MyForms,
    MyWebServices
}
