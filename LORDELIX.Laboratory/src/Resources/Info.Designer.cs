namespace LORDELIX.Laboratory.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Info {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Info() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORDELIX.Laboratory.Resources.Info", typeof(Info).Assembly);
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

        internal static string Benhly_Lower {
            get {
                return ResourceManager.GetString("Benhly_Lower", resourceCulture);
            }
        }

        internal static string Benhly_Proper {
            get {
                return ResourceManager.GetString("Benhly_Proper", resourceCulture);
            }
        }

        internal static string Danhgia_Lower {
            get {
                return ResourceManager.GetString("Danhgia_Lower", resourceCulture);
            }
        }

        internal static string Danhgia_Proper {
            get {
                return ResourceManager.GetString("Danhgia_Proper", resourceCulture);
            }
        }

        internal static string Hanghoa_Lower {
            get {
                return ResourceManager.GetString("Hanghoa_Lower", resourceCulture);
            }
        }

        internal static string Hanghoa_Proper {
            get {
                return ResourceManager.GetString("Hanghoa_Proper", resourceCulture);
            }
        }

        internal static string Loaiphim_Lower {
            get {
                return ResourceManager.GetString("Loaiphim_Lower", resourceCulture);
            }
        }

        internal static string Loaiphim_Proper {
            get {
                return ResourceManager.GetString("Loaiphim_Proper", resourceCulture);
            }
        }

        internal static string Mauxetnghiem_Lower {
            get {
                return ResourceManager.GetString("Mauxetnghiem_Lower", resourceCulture);
            }
        }

        internal static string Mauxetnghiem_Proper {
            get {
                return ResourceManager.GetString("Mauxetnghiem_Proper", resourceCulture);
            }
        }

        internal static string Motabenhly_Lower {
            get {
                return ResourceManager.GetString("Motabenhly_Lower", resourceCulture);
            }
        }

        internal static string Motabenhly_Proper {
            get {
                return ResourceManager.GetString("Motabenhly_Proper", resourceCulture);
            }
        }

        internal static string NotConfig {
            get {
                return ResourceManager.GetString("NotConfig", resourceCulture);
            }
        }

        internal static string QuestionExit {
            get {
                return ResourceManager.GetString("QuestionExit", resourceCulture);
            }
        }

        internal static string Quidoimau_Lower {
            get {
                return ResourceManager.GetString("Quidoimau_Lower", resourceCulture);
            }
        }

        internal static string Quidoimau_Proper {
            get {
                return ResourceManager.GetString("Quidoimau_Proper", resourceCulture);
            }
        }

        internal static string ThongBao {
            get {
                return ResourceManager.GetString("ThongBao", resourceCulture);
            }
        }

        internal static string Xetnghiem_Lower {
            get {
                return ResourceManager.GetString("Xetnghiem_Lower", resourceCulture);
            }
        }

        internal static string Xetnghiem_Proper {
            get {
                return ResourceManager.GetString("Xetnghiem_Proper", resourceCulture);
            }
        }
    }
}
