namespace NetworkModule.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NetworkModule.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not a motor database file of a SPEED drive.
        /// </summary>
        internal static string Message_MotorDB_MotorPower_FileType {
            get {
                return ResourceManager.GetString("Message_MotorDB_MotorPower_FileType");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The motor power of the file does not match the motor of the drive.
        /// </summary>
        internal static string Message_MotorDB_MotorPower_Mismatch {
            get {
                return ResourceManager.GetString("Message_MotorDB_MotorPower_Mismatch");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The motor power of the drive is unknown.
        /// </summary>
        internal static string Message_MotorDB_MotorPower_Unknown {
            get {
                return ResourceManager.GetString("Message_MotorDB_MotorPower_Unknown");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address
        /// </summary>
        internal static string String_Keyword_Address {
            get {
                return ResourceManager.GetString("String_Keyword_Address");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brand
        /// </summary>
        internal static string String_Keyword_BrandName {
            get {
                return ResourceManager.GetString("String_Keyword_BrandName");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station alias
        /// </summary>
        internal static string String_Keyword_CSAAddress {
            get {
                return ResourceManager.GetString("String_Keyword_CSAAddress");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware
        /// </summary>
        internal static string String_Keyword_Firmware {
            get {
                return ResourceManager.GetString("String_Keyword_Firmware");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware
        /// </summary>
        internal static string String_Keyword_Hardware {
            get {
                return ResourceManager.GetString("String_Keyword_Hardware");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model
        /// </summary>
        internal static string String_Keyword_ModelName {
            get {
                return ResourceManager.GetString("String_Keyword_ModelName");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor
        /// </summary>
        internal static string String_Keyword_Motor {
            get {
                return ResourceManager.GetString("String_Keyword_Motor");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network
        /// </summary>
        internal static string String_Keyword_Network {
            get {
                return ResourceManager.GetString("String_Keyword_Network");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wattage
        /// </summary>
        internal static string String_Keyword_Wattage {
            get {
                return ResourceManager.GetString("String_Keyword_Wattage");
            }
        }
    }
}
