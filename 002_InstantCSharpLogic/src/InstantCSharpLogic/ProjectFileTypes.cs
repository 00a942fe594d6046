/// <summary>
/// Names five kinds of project file, from resource and settings designers to web services.
/// </summary>
internal enum ProjectFileTypes
{
    ResourcesDesigner,
    SettingsDesigner,
    ApplicationEvents,
    MyForms,
    MyWebServices
}
