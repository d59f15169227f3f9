namespace selviZa.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("520, 300")]
        public global::System.Drawing.Size DevManageSize {
            get {
                return ((global::System.Drawing.Size)(this["DevManageSize"]));
            }
            set {
                this["DevManageSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public global::System.Int32 DevManCol0Width {
            get {
                return ((global::System.Int32)(this["DevManCol0Width"]));
            }
            set {
                this["DevManCol0Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public global::System.Int32 DevManCol1Width {
            get {
                return ((global::System.Int32)(this["DevManCol1Width"]));
            }
            set {
                this["DevManCol1Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public global::System.Int32 DevManCol2Width {
            get {
                return ((global::System.Int32)(this["DevManCol2Width"]));
            }
            set {
                this["DevManCol2Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public global::System.Int32 DevManCol3Width {
            get {
                return ((global::System.Int32)(this["DevManCol3Width"]));
            }
            set {
                this["DevManCol3Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250, 300")]
        public global::System.Drawing.Size TagListSize {
            get {
                return ((global::System.Drawing.Size)(this["TagListSize"]));
            }
            set {
                this["TagListSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("720, 460")]
        public global::System.Drawing.Size ConflictSize {
            get {
                return ((global::System.Drawing.Size)(this["ConflictSize"]));
            }
            set {
                this["ConflictSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public global::System.Int32 ConflictColorWidth {
            get {
                return ((global::System.Int32)(this["ConflictColorWidth"]));
            }
            set {
                this["ConflictColorWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public global::System.Int32 ConflictTagWidth {
            get {
                return ((global::System.Int32)(this["ConflictTagWidth"]));
            }
            set {
                this["ConflictTagWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160")]
        public global::System.Int32 ConflictLastUpdateWidth {
            get {
                return ((global::System.Int32)(this["ConflictLastUpdateWidth"]));
            }
            set {
                this["ConflictLastUpdateWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DBDir {
            get {
                return ((global::System.String)(this["DBDir"]));
            }
            set {
                this["DBDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String BackupDir {
            get {
                return ((global::System.String)(this["BackupDir"]));
            }
            set {
                this["BackupDir"] = value;
            }
        }
    }
}
