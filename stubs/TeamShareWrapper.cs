// Stand-in for the multi-pointer SDK that TeamPlayer4 drives. The real SDK is a device-level host
// that can't be had here; this one only writes to the console what it was told, so a run shows
// it. Its licence calls refuse every key and report no trial time left.
using System;
using System.Collections.Generic;

namespace TeamPlayer4.Controller
{
    public class TeamShareWrapper
    {
        static TeamShareWrapper _instance = null;

        public static TeamShareWrapper GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TeamShareWrapper();
            }
            return _instance;
        }

        public bool IsValidSdk()
        {
            return true;
        }

        public void SetMaxUsers(int maxusers)
        {
            Console.WriteLine("SDK: max users " + maxusers);
        }

        public void SetCursorSize(double size)
        {
            Console.WriteLine("SDK: cursor size " + size);
        }

        public void SetMouseSpeed(int speed)
        {
            Console.WriteLine("SDK: mouse speed " + speed);
        }

        public void InitLabels(List<string> labels)
        {
            Console.WriteLine("SDK: labels " + string.Join(", ", labels));
        }

        public void SetShareAreaForAllUsers(int x, int y, int width, int height)
        {
            Console.WriteLine("SDK: share area " + x + "," + y + " " + width + "x" + height);
        }

        public void ClipAllUsers()
        {
            Console.WriteLine("SDK: clip all users");
        }

        public void UnClipAllUsers()
        {
            Console.WriteLine("SDK: unclip all users");
        }

        public void StartServer(int port, int maxusers, int flags, string password)
        {
            Console.WriteLine("SDK: start server on port " + port + " for " + maxusers + " users, flags " + flags);
        }

        public void StartStandalone(int flags)
        {
            Console.WriteLine("SDK: start standalone, flags " + flags);
        }

        public void StopServer()
        {
            Console.WriteLine("SDK: stop server");
        }

        public void StopStandalone()
        {
            Console.WriteLine("SDK: stop standalone");
        }

        public bool VerifyLicense(uint appkey, string serial)
        {
            Console.WriteLine("SDK: licence check refused");
            return false;
        }

        public int GetTrialSecondsLeft(uint appkey)
        {
            Console.WriteLine("SDK: no trial time left");
            return 0;
        }
    }
}
