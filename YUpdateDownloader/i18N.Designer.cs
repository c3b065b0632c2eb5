namespace YUpdateDownloader {
    using System;


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class i18N {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal i18N() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("YUpdateDownloader.i18N", typeof(i18N).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string CloseApps {
            get {
                return ResourceManager.GetString("CloseApps", resourceCulture);
            }
        }

        public static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }

        public static string CopyingFiles {
            get {
                return ResourceManager.GetString("CopyingFiles", resourceCulture);
            }
        }

        public static string DelTemp {
            get {
                return ResourceManager.GetString("DelTemp", resourceCulture);
            }
        }

        public static string DownloadError {
            get {
                return ResourceManager.GetString("DownloadError", resourceCulture);
            }
        }

        public static string Downloading {
            get {
                return ResourceManager.GetString("Downloading", resourceCulture);
            }
        }

        public static string DownloadManually {
            get {
                return ResourceManager.GetString("DownloadManually", resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string InstallingUpdate {
            get {
                return ResourceManager.GetString("InstallingUpdate", resourceCulture);
            }
        }

        public static string InUpdating {
            get {
                return ResourceManager.GetString("InUpdating", resourceCulture);
            }
        }

        public static string Paused {
            get {
                return ResourceManager.GetString("Paused", resourceCulture);
            }
        }

        public static string Progress {
            get {
                return ResourceManager.GetString("Progress", resourceCulture);
            }
        }

        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }

        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }

        public static string Starting {
            get {
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }

        public static string UnableToUpdate {
            get {
                return ResourceManager.GetString("UnableToUpdate", resourceCulture);
            }
        }

        public static string Unzipping {
            get {
                return ResourceManager.GetString("Unzipping", resourceCulture);
            }
        }

        public static string UpdateComplete {
            get {
                return ResourceManager.GetString("UpdateComplete", resourceCulture);
            }
        }

        public static string Updating {
            get {
                return ResourceManager.GetString("Updating", resourceCulture);
            }
        }
    }
}
