using System;
using System.Collections.Generic;

using Microsoft.Win32;

namespace TeamPlayer4.Helpers
{
    public static class RegistryHelper
    {
        public static bool SetKey(List<string> path, string keyName, object value)
        {
            try
            {
                RegistryKey root = Registry.CurrentUser.OpenSubKey("Software", true);
                if (root == null)
                {
                    return false;
                }
                RegistryKey lastkey = root;
                foreach (string subkeystring in path)
                {

                    string k = subkeystring.Trim();
                    if (k != String.Empty)
                    {
                        root = lastkey.OpenSubKey(k, true);
                        if (root == null)
                        {
                            root = lastkey.CreateSubKey(k);
                        }

                        lastkey = root;
                    }
                }
                root.SetValue(keyName, value);
            }
            catch (Exception x)
            {
                return false;
            }
            return true;


        }

        public static string GetKey(List<string> path, string keyName, string defaultValue)
        {
            try
            {

                RegistryKey root = Registry.CurrentUser.OpenSubKey("Software", true);

                if (root == null)
                {
                    return null;
                }
                RegistryKey lastkey = root;
                foreach (string subkeystring in path)
                {
                    string k = subkeystring.Trim();
                    if (k != String.Empty)
                    {
                        root = lastkey.OpenSubKey(k, true);
                        if (root == null)
                        {
                            root = lastkey.CreateSubKey(k);
                        }

                        lastkey = root;
                    }

                }

                object o = root.GetValue(keyName.Trim());
                if (o == null)
                {
                    root.SetValue(keyName, defaultValue);
                    o = defaultValue;
                }

                return o.ToString();
            }
            catch (Exception x)
            {
                return null;
            }

        }

        public static bool DeleteKey(List<string> path, string keyName)
        {
            try
            {
                RegistryKey root = Registry.CurrentUser.OpenSubKey("Software", true);
                if (root == null)
                {
                    return false;
                }

                foreach (string s in path)
                {

                    string k = s.Trim();
                    if (k != String.Empty)
                    {
                        root = root.OpenSubKey(k, true);
                        if (root == null)
                        {
                            return false;
                        }
                    }
                }

                object o = root.GetValue(keyName.Trim());
                if (o != null)
                {
                    root.DeleteValue(keyName.Trim());
                }
            }

            catch (Exception x)
            {
                return false;
            }

            return true;


        }
    }
}
