using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
namespace RoboTools
{
    public static class GeneralTools
    {


        public static Boolean AccessPermissionsForDirectoryPathGranted(String dirPath, FileSystemRights aclMask)
        {
            Boolean result = false;


            /** Get the access rules from directory security **/
            try
            {
                DirectorySecurity ds = Directory.GetAccessControl(dirPath);
                // Both explicit and inherited rules are read, with identities given as security
                // identifiers so they can be matched against the current user and its groups.
                AuthorizationRuleCollection rules = ds.GetAccessRules(true, true, typeof(SecurityIdentifier));
                /** Go through rules to identify if we have the requested permission **/
                using (WindowsIdentity user = WindowsIdentity.GetCurrent())
                foreach (FileSystemAccessRule rule in rules)
                {
                    // Rules for other accounts don't apply to the current user.
                    if (!rule.IdentityReference.Equals(user.User) && !user.Groups.Contains(rule.IdentityReference))
                        continue;
                    // Any single Allow rule sharing even one bit with aclMask is enough; the rule need
                    // not grant every requested right. A Deny rule sharing one bit refuses.
                    if ((rule.FileSystemRights & aclMask) > 0)
                    {
                        result = rule.AccessControlType == AccessControlType.Allow;
                        if (!result)
                            break;
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                result = false;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public static Boolean IsNumeric(string value)
        {
            int i;
            // Null, decimals and values outside the int range fail, so "3000000000" returns false.
            return int.TryParse(value, out i);

        }


        public static String ConvertVolume(long v)
        {


            // Integer division truncates, so 2500 gives "2 nl" and 999 gives "0 nl".
            return (v / 1000).ToString() + " nl";
        }



        /// <summary>
        /// t must not be null.
        /// </summary>
        public static bool ContainsInvalidFileChars(string t)
        {
            var invalidChars = System.IO.Path.GetInvalidFileNameChars();

            foreach (char c in invalidChars)
            {
                if (t.IndexOf(c) != -1)
                    return true;
            }
            return false;
        }





        public static string ReplaceInvalidFileChars(string t, char repl)
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(t);

            var invalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in invalidChars)
            {
                strBuilder = strBuilder.Replace(c, repl);
            }
            return strBuilder.ToString();
        }





        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }

    }




}
