namespace M4.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class IQSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static IQSettings defaultInstance = ((IQSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new IQSettings())));
        
        public static IQSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
