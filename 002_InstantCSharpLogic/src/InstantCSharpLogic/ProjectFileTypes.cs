internal enum ProjectFileTypes
{
    ResourcesDesigner,
    SettingsDesigner
}
