/*
 * Holds the settings for one prompt: which action runs and how it repeats, with defaults of a
 * plain window prompt that does not loop.
 */
namespace AeroTimerDisplayControl
{
    public class PromptMethod
    {
        public Methods Method = Methods.Window;
        public LoopTypes LoopType = LoopTypes.NoLoop;
        public bool IsAfter = true;
        /// <summary>
        /// AfterTime holds four ints and UntilTime three, all zero until set; IsAfter defaults to
        /// true.
        /// </summary>
        public int[] AfterTime = new int[4];
        public int[] UntilTime = new int[3];
        public string URL;
        public string PromptText;
        public bool IsWindowOnTop = false;
        public bool IsSoundLoop = false;
        public bool RememberPromptText = false;
        public bool IsForceEndApp = false;
        public PromptMethod()
        {
            
        }
        public enum Methods
        {
            Window, WindowAndSound, Balloon, BalloonAndSound,RunApp,EndApp,Shutdown,Sleep,Hibernate
        }
        public enum LoopTypes
        {
            NoLoop, Day, Week, Month, Period
        }

    }
}
