namespace AeroTimerDisplayControl {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class i18N {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal i18N() {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AeroTimerDisplayControl.i18N", typeof(i18N).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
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
        
        public static string ActiveTimer {
            get {
                return ResourceManager.GetString("ActiveTimer", resourceCulture);
            }
        }
        
        public static string After {
            get {
                return ResourceManager.GetString("After", resourceCulture);
            }
        }
        
        public static string AppPath {
            get {
                return ResourceManager.GetString("AppPath", resourceCulture);
            }
        }
        
        public static string AppToEnd {
            get {
                return ResourceManager.GetString("AppToEnd", resourceCulture);
            }
        }
        
        public static string Balloon {
            get {
                return ResourceManager.GetString("Balloon", resourceCulture);
            }
        }
        
        public static string BalloonAndSound {
            get {
                return ResourceManager.GetString("BalloonAndSound", resourceCulture);
            }
        }

        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }

        public static string CancelThisTimer {
            get {
                return ResourceManager.GetString("CancelThisTimer", resourceCulture);
            }
        }
        
        public static string CancelTiming {
            get {
                return ResourceManager.GetString("CancelTiming", resourceCulture);
            }
        }
        
        public static string CannotPostone {
            get {
                return ResourceManager.GetString("CannotPostone", resourceCulture);
            }
        }
        
        public static string CanStillInput {
            get {
                return ResourceManager.GetString("CanStillInput", resourceCulture);
            }
        }
        
        public static string CanStillInput60 {
            get {
                return ResourceManager.GetString("CanStillInput60", resourceCulture);
            }
        }
        
        public static string CheckFileExists {
            get {
                return ResourceManager.GetString("CheckFileExists", resourceCulture);
            }
        }
        
        public static string CloseAlert {
            get {
                return ResourceManager.GetString("CloseAlert", resourceCulture);
            }
        }
        
        public static string CloseAlertAndApp {
            get {
                return ResourceManager.GetString("CloseAlertAndApp", resourceCulture);
            }
        }
        
        public static string Configuring {
            get {
                return ResourceManager.GetString("Configuring", resourceCulture);
            }
        }
        
        public static string CurrentTime {
            get {
                return ResourceManager.GetString("CurrentTime", resourceCulture);
            }
        }
        
        public static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        public static string EndApp {
            get {
                return ResourceManager.GetString("EndApp", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string FileDoesnotExists {
            get {
                return ResourceManager.GetString("FileDoesnotExists", resourceCulture);
            }
        }
        
        public static string ForceEndApp {
            get {
                return ResourceManager.GetString("ForceEndApp", resourceCulture);
            }
        }
        
        public static string GoingToHibernate {
            get {
                return ResourceManager.GetString("GoingToHibernate", resourceCulture);
            }
        }
        
        public static string GoingToSleep {
            get {
                return ResourceManager.GetString("GoingToSleep", resourceCulture);
            }
        }
        
        public static string Hibernate {
            get {
                return ResourceManager.GetString("Hibernate", resourceCulture);
            }
        }
        
        public static string HideDetailInfo {
            get {
                return ResourceManager.GetString("HideDetailInfo", resourceCulture);
            }
        }
        
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        public static string Loop {
            get {
                return ResourceManager.GetString("Loop", resourceCulture);
            }
        }
        
        public static string LoopSound {
            get {
                return ResourceManager.GetString("LoopSound", resourceCulture);
            }
        }
        
        public static string LoopTypeDay {
            get {
                return ResourceManager.GetString("LoopTypeDay", resourceCulture);
            }
        }
        
        public static string LoopTypeMonth {
            get {
                return ResourceManager.GetString("LoopTypeMonth", resourceCulture);
            }
        }
        
        public static string LoopTypeNone {
            get {
                return ResourceManager.GetString("LoopTypeNone", resourceCulture);
            }
        }
        
        public static string LoopTypePeriod {
            get {
                return ResourceManager.GetString("LoopTypePeriod", resourceCulture);
            }
        }
        
        public static string LoopTypeWeek {
            get {
                return ResourceManager.GetString("LoopTypeWeek", resourceCulture);
            }
        }
        
        public static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        public static string MinuteFull {
            get {
                return ResourceManager.GetString("MinuteFull", resourceCulture);
            }
        }
        
        public static string NoPromptText {
            get {
                return ResourceManager.GetString("NoPromptText", resourceCulture);
            }
        }
        
        public static string OKEnter {
            get {
                return ResourceManager.GetString("OKEnter", resourceCulture);
            }
        }
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string PopWindow {
            get {
                return ResourceManager.GetString("PopWindow", resourceCulture);
            }
        }
        
        public static string PopWindowAndSound {
            get {
                return ResourceManager.GetString("PopWindowAndSound", resourceCulture);
            }
        }
        
        public static string Postone {
            get {
                return ResourceManager.GetString("Postone", resourceCulture);
            }
        }
        
        public static string Prompt {
            get {
                return ResourceManager.GetString("Prompt", resourceCulture);
            }
        }
        
        public static string PromptTypeBalloon {
            get {
                return ResourceManager.GetString("PromptTypeBalloon", resourceCulture);
            }
        }
        
        public static string PromptTypeBalloonAndSound {
            get {
                return ResourceManager.GetString("PromptTypeBalloonAndSound", resourceCulture);
            }
        }
        
        public static string PromptTypeEndApp {
            get {
                return ResourceManager.GetString("PromptTypeEndApp", resourceCulture);
            }
        }
        
        public static string PromptTypeHibernate {
            get {
                return ResourceManager.GetString("PromptTypeHibernate", resourceCulture);
            }
        }
        
        public static string PromptTypePopWindow {
            get {
                return ResourceManager.GetString("PromptTypePopWindow", resourceCulture);
            }
        }
        
        public static string PromptTypePopWindowAndSound {
            get {
                return ResourceManager.GetString("PromptTypePopWindowAndSound", resourceCulture);
            }
        }
        
        public static string PromptTypeRunOpen {
            get {
                return ResourceManager.GetString("PromptTypeRunOpen", resourceCulture);
            }
        }
        
        public static string PromptTypeShutdown {
            get {
                return ResourceManager.GetString("PromptTypeShutdown", resourceCulture);
            }
        }
        
        public static string PromptTypeSleep {
            get {
                return ResourceManager.GetString("PromptTypeSleep", resourceCulture);
            }
        }
        
        public static string PromptWindowText {
            get {
                return ResourceManager.GetString("PromptWindowText", resourceCulture);
            }
        }
        
        public static string PromptWindowTitle {
            get {
                return ResourceManager.GetString("PromptWindowTitle", resourceCulture);
            }
        }
        
        public static string RememberPromptText {
            get {
                return ResourceManager.GetString("RememberPromptText", resourceCulture);
            }
        }
        
        public static string RunAppError {
            get {
                return ResourceManager.GetString("RunAppError", resourceCulture);
            }
        }
        
        public static string RunOpen {
            get {
                return ResourceManager.GetString("RunOpen", resourceCulture);
            }
        }
        
        public static string Second {
            get {
                return ResourceManager.GetString("Second", resourceCulture);
            }
        }
        
        public static string SetPromptText {
            get {
                return ResourceManager.GetString("SetPromptText", resourceCulture);
            }
        }
        
        public static string SetPromptWindowTitle {
            get {
                return ResourceManager.GetString("SetPromptWindowTitle", resourceCulture);
            }
        }
        
        public static string SetTime {
            get {
                return ResourceManager.GetString("SetTime", resourceCulture);
            }
        }
        
        public static string SettingTimeError {
            get {
                return ResourceManager.GetString("SettingTimeError", resourceCulture);
            }
        }
        
        public static string ShowDetailInfo {
            get {
                return ResourceManager.GetString("ShowDetailInfo", resourceCulture);
            }
        }
        
        public static string ShowThisProgress {
            get {
                return ResourceManager.GetString("ShowThisProgress", resourceCulture);
            }
        }
        
        public static string Shutdown {
            get {
                return ResourceManager.GetString("Shutdown", resourceCulture);
            }
        }
        
        public static string Sleep {
            get {
                return ResourceManager.GetString("Sleep", resourceCulture);
            }
        }
        
        public static string SoundError {
            get {
                return ResourceManager.GetString("SoundError", resourceCulture);
            }
        }
        
        public static string SoundFilePath {
            get {
                return ResourceManager.GetString("SoundFilePath", resourceCulture);
            }
        }
        
        public static string SoundFormatError {
            get {
                return ResourceManager.GetString("SoundFormatError", resourceCulture);
            }
        }
        
        public static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        public static string StartTiming {
            get {
                return ResourceManager.GetString("StartTiming", resourceCulture);
            }
        }
        
        public static string TimeLeft {
            get {
                return ResourceManager.GetString("TimeLeft", resourceCulture);
            }
        }
        
        public static string TimeUp {
            get {
                return ResourceManager.GetString("TimeUp", resourceCulture);
            }
        }
        
        public static string TimeUpTime {
            get {
                return ResourceManager.GetString("TimeUpTime", resourceCulture);
            }
        }
        
        public static string TopMostPopupWindow {
            get {
                return ResourceManager.GetString("TopMostPopupWindow", resourceCulture);
            }
        }
        
        public static string Until {
            get {
                return ResourceManager.GetString("Until", resourceCulture);
            }
        }
        
        public static string Use24H {
            get {
                return ResourceManager.GetString("Use24H", resourceCulture);
            }
        }
    }
}
