namespace com.bridenia.ARPLA {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResourceARPLA {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourceARPLA() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("com.bridenia.ARPLA.ResourceARPLA", typeof(ResourceARPLA).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CaptionConfirm {
            get {
                return ResourceManager.GetString("CaptionConfirm", resourceCulture);
            }
        }

        internal static string CaptionError {
            get {
                return ResourceManager.GetString("CaptionError", resourceCulture);
            }
        }

        internal static string CaptionInformation {
            get {
                return ResourceManager.GetString("CaptionInformation", resourceCulture);
            }
        }

        internal static string MsgDirDoesNotExist {
            get {
                return ResourceManager.GetString("MsgDirDoesNotExist", resourceCulture);
            }
        }

        internal static string MsgExitARPLA {
            get {
                return ResourceManager.GetString("MsgExitARPLA", resourceCulture);
            }
        }

        internal static string MsgReconfigCompressor {
            get {
                return ResourceManager.GetString("MsgReconfigCompressor", resourceCulture);
            }
        }

        internal static string MsgValidAfterRestart {
            get {
                return ResourceManager.GetString("MsgValidAfterRestart", resourceCulture);
            }
        }

        internal static string TextButtonStartCamera {
            get {
                return ResourceManager.GetString("TextButtonStartCamera", resourceCulture);
            }
        }

        internal static string TextButtonStartRec {
            get {
                return ResourceManager.GetString("TextButtonStartRec", resourceCulture);
            }
        }

        internal static string TextButtonStopCamera {
            get {
                return ResourceManager.GetString("TextButtonStopCamera", resourceCulture);
            }
        }

        internal static string TextButtonStopRec {
            get {
                return ResourceManager.GetString("TextButtonStopRec", resourceCulture);
            }
        }

        internal static string TextStatusIdle {
            get {
                return ResourceManager.GetString("TextStatusIdle", resourceCulture);
            }
        }

        internal static string TextStatusPreview {
            get {
                return ResourceManager.GetString("TextStatusPreview", resourceCulture);
            }
        }

        internal static string TextStatusRecording {
            get {
                return ResourceManager.GetString("TextStatusRecording", resourceCulture);
            }
        }
    }
}
