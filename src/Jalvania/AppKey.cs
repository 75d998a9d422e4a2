using System;
using System.Linq;

namespace Jalvania
{
    public class LicenseHelper
    {
        // returns maximum number of users, 
        // 0 if the serial is wrong
        public uint GetMaxUserCount(string serial)
        {
            string[] parts = serial.Split('-');
            if (parts.Count<string>() != 4)
            {
                return 0;
            }

            uint maxusers = AppKey.FromHex(parts[1]) & 0xFF;
             
            return maxusers;
        }
    }

    public class AppKey
    {
        private string _name;
        private uint _key1;

        public string Name
        {
            get { return _name; }
        }

        public uint Key1
        {
            get { return _key1; }
        }

        public AppKey(string name, uint key1)
        {
            _key1 = key1;
            _name = name;
        }

        public AppKey(string name, string hexkey1)
        {
            _key1 = AppKey.FromHex(hexkey1);
            _name = name;
        }

        public static string ToHex(uint v)
        {
            return v.ToString("X8");
        }

        
        public static uint FromHex(string v)
        {
            uint ret = 0;

            try
            {
                ret = uint.Parse(v, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return ret;
        }

        static Random _myrandom;

        public static ulong LongRandom(long min = 0, long max = int.MaxValue)
        {
            if (_myrandom == null)
            {
                _myrandom = new Random();
            }

            ulong u = (ulong)_myrandom.Next((int)min, (int)max);

            u <<= 32;
            u |= (ulong)_myrandom.Next((int)min, (int)max);

            return u;
        }

        public static uint RandomInt()
        {
            if (_myrandom == null)
            {
                _myrandom = new Random();
            }

            uint u = (uint)_myrandom.Next(Int32.MinValue, Int32.MaxValue);

            return u;
        }

    }
}
