namespace evrilix.ListLabel25.Internetmarke.Properties {
    
    /// <summary>
    /// User settings of the add-in: the position of the property dialog and the layout of the
    /// printed stamp (millimetres, 90 x 45 mm with the recipient and sender areas the address
    /// checks of FrankingObject measure).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PropertyDialogTop {
            get {
                return ((double)(this["PropertyDialogTop"]));
            }
            set {
                this["PropertyDialogTop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PropertyDialogLeft {
            get {
                return ((double)(this["PropertyDialogLeft"]));
            }
            set {
                this["PropertyDialogLeft"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3, 23, 67, 21")]
        public global::System.Drawing.Rectangle EPortoRecipientAddressRectangleInMillimeter {
            get {
                return ((global::System.Drawing.Rectangle)(this["EPortoRecipientAddressRectangleInMillimeter"]));
            }
            set {
                this["EPortoRecipientAddressRectangleInMillimeter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3, 20, 84, 3")]
        public global::System.Drawing.Rectangle EPortoSenderAddressRectangleInMillimeter {
            get {
                return ((global::System.Drawing.Rectangle)(this["EPortoSenderAddressRectangleInMillimeter"]));
            }
            set {
                this["EPortoSenderAddressRectangleInMillimeter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" · ")]
        public string EPortoSenderAddressCarriageReturnsAndLineFeedsReplacementString {
            get {
                return ((string)(this["EPortoSenderAddressCarriageReturnsAndLineFeedsReplacementString"]));
            }
            set {
                this["EPortoSenderAddressCarriageReturnsAndLineFeedsReplacementString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6")]
        public float EPorotSenderAddressFontSize {
            get {
                return ((float)(this["EPorotSenderAddressFontSize"]));
            }
            set {
                this["EPorotSenderAddressFontSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90, 45")]
        public global::System.Drawing.Size EPortoImageSizeInMillimeter {
            get {
                return ((global::System.Drawing.Size)(this["EPortoImageSizeInMillimeter"]));
            }
            set {
                this["EPortoImageSizeInMillimeter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color EPortoImageBackgroundcolor {
            get {
                return ((global::System.Drawing.Color)(this["EPortoImageBackgroundcolor"]));
            }
            set {
                this["EPortoImageBackgroundcolor"] = value;
            }
        }
    }
}
