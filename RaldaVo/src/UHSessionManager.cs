/*
 * Keeps an in-memory record of one session: each screen shown, each tap's object id and each
 * capture request. currentScreen points at the screen shown last unless a manager's Remove cleared
 * it. Screens arrive through ShowScreen from UHScreenManager and taps from UHObjectSampleHandler;
 * End marks the session over and logs the three counts. No method here removes entries from the
 * lists.
 */
using System.Collections.Generic;

namespace RaldaVo
{
    public class UHSessionManager
    {
        public delegate void RefreshNguiScreenHandler();
        public RefreshNguiScreenHandler refreshNguiScreenHandler;

        public ScreenInfo currentScreen;
        public List<ScreenInfo> screens = new List<ScreenInfo>();
        public List<string> taps = new List<string>();
        public List<KeyValuePair<ScreenInfo, ObjectInfo>> captures = new List<KeyValuePair<ScreenInfo, ObjectInfo>>();
        public bool isEnded;

        public void AddScreenManager(UHScreenManager manager)
        {
            // A newly added manager is shown and captured at once.
            manager.SetScreenData(string.Empty, true);
        }

        public void RemoveScreenManager(UHScreenManager manager)
        {
            // Compares references, so an equal-looking ScreenInfo from another call does not
            // match.
            if (currentScreen == manager.GetScreenInfo())
            {
                currentScreen = null;
            }
        }

        public void RefreshScreenData()
        {
            if (refreshNguiScreenHandler != null)
            {
                refreshNguiScreenHandler();
            }
        }

        public void ShowScreen(ScreenInfo screen, bool capture)
        {
            currentScreen = screen;
            screens.Add(screen);
            UHLog.Log("screen {0} {1}x{2}, {3} objects", screen.name, screen.width, screen.height, screen.objects.Length);

            if (capture)
            {
                Capture(screen, null);
            }
        }

        public void AddTap(string objectId)
        {
            taps.Add(objectId);
            UHLog.Log("tap [{0}]", objectId);
        }

        public void Capture(ScreenInfo screen, ObjectInfo obj)
        {
            // obj is null when the whole screen is captured, as ShowScreen and the capture button
            // pass it.
            captures.Add(new KeyValuePair<ScreenInfo, ObjectInfo>(screen, obj));
            UHLog.Log("capture {0} {1}", screen.name, obj != null ? obj.objectId : string.Empty);
        }

        public void End()
        {
            // Only a flag: calls made after End still append to the lists.
            isEnded = true;
            UHLog.Log("session end: {0} screens, {1} taps, {2} captures", screens.Count, taps.Count, captures.Count);
        }
    }
}
