namespace TeamPlayer4.Data
{
    public class ApplicationInfo
    {
        public static string ApplicationName
        {
            get { return "teamplayer4"; }
        }
        public static string Shadow
        {
            get { return "XXXX-XXXX-XXXX-XXXX"; }
        }
            
            
    }
}
