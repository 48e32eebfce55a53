/*
 * Holds the full-screen fade settings and copies them between the saved options and live
 * instances. The nested class's nine settings fields come in from dvrOptions through the options
 * constructor or loadFromOptions. saveToOptions writes them back, and updateFromFadeInfo copies
 * them from another instance. None of these copies touch the mouse-position and fade-progress
 * fields, so each instance keeps its own runtime state.
 */
namespace PelnoVo.DVCiHD
{
    /// <summary>
    /// The full-screen fade settings and the fade delegates, used by the main window, setupFade
    /// and IPcamPTZ.
    /// </summary>
    public partial class DVCi2HDmain
    {
        public delegate void fadeInDelegate();
        public delegate void fadeOutDeligate();

        public class fullScreenCursorInfo
        {
            /// <summary>
            /// Runtime state for the fade in progress; the load, save and copy methods never read
            /// or write these five fields.
            /// </summary>
            public int lastMouseX;
            public int lastMouseY;
            public bool bFading;
            public bool bFadedIn;
            public int iFadeCount;

            /// <summary>
            /// Defaults to true, but the parameterless constructor overrides it, so an instance
            /// built without options starts disabled with the other defaults below.
            /// </summary>
            public bool enabled = true;
            public double FadeInIncrement = .25;
            public int FadeInSleep = 1;
            public double FadeOutDecrement = .1;
            public int FadeOutSleep = 15;
            public double controlsMinFade = .01;
            public double controlsMaxFade = .99;
            public double statusMinFade = .5;
            public double statusMaxFade = .99;

            public fullScreenCursorInfo()
            {
                enabled = false;
            }

            /// <summary>
            /// Only reads aOptions, so it gives the same result as new instance plus
            /// loadFromOptions.
            /// </summary>
            public fullScreenCursorInfo(ref dvrOptions aOptions)
            {
                enabled = aOptions.fade_enable;
                FadeInIncrement = aOptions.fade_FadeInIncrement;
                FadeInSleep = aOptions.fade_FadeInSleep;
                FadeOutDecrement = aOptions.fade_FadeOutDecrement;
                FadeOutSleep = aOptions.fade_FadeOutSleep;
                controlsMinFade = aOptions.fade_controlsMinFade;
                controlsMaxFade = aOptions.fade_controlsMaxFade;
                statusMinFade = aOptions.fade_statusMinFade;
                statusMaxFade = aOptions.fade_statusMaxFade;
            }

            public void loadFromOptions(dvrOptions aOptions)
            {
                enabled = aOptions.fade_enable;
                FadeInIncrement = aOptions.fade_FadeInIncrement;
                FadeInSleep = aOptions.fade_FadeInSleep;
                FadeOutDecrement = aOptions.fade_FadeOutDecrement;
                FadeOutSleep = aOptions.fade_FadeOutSleep;
                controlsMinFade = aOptions.fade_controlsMinFade;
                controlsMaxFade = aOptions.fade_controlsMaxFade;
                statusMinFade = aOptions.fade_statusMinFade;
                statusMaxFade = aOptions.fade_statusMaxFade;
            }

            /// <summary>
            /// Writes exactly the nine fields the loaders read, so a save followed by a load
            /// round-trips the settings unchanged.
            /// </summary>
            public void saveToOptions(ref dvrOptions aOptions)
            {
                aOptions.fade_enable = enabled;
                aOptions.fade_FadeInIncrement = FadeInIncrement;
                aOptions.fade_FadeInSleep = FadeInSleep;
                aOptions.fade_FadeOutDecrement = FadeOutDecrement;
                aOptions.fade_FadeOutSleep = FadeOutSleep;
                aOptions.fade_controlsMinFade = controlsMinFade;
                aOptions.fade_controlsMaxFade = controlsMaxFade;
                aOptions.fade_statusMinFade = statusMinFade;
                aOptions.fade_statusMaxFade = statusMaxFade;
            }

            /// <summary>
            /// Copies only the nine settings fields, keeping this instance's mouse position and
            /// fade state as they are.
            /// </summary>
            public void updateFromFadeInfo(fullScreenCursorInfo aOptions)
            {
                enabled = aOptions.enabled;
                FadeInIncrement = aOptions.FadeInIncrement;
                FadeInSleep = aOptions.FadeInSleep;
                FadeOutDecrement = aOptions.FadeOutDecrement;
                FadeOutSleep = aOptions.FadeOutSleep;
                controlsMinFade = aOptions.controlsMinFade;
                controlsMaxFade = aOptions.controlsMaxFade;
                statusMinFade = aOptions.statusMinFade;
                statusMaxFade = aOptions.statusMaxFade;
            }
        }
    }
}
