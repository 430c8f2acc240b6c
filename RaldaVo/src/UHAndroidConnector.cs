namespace RaldaVo
{
    // The phone's native side is not here: the connector keeps what it would hand on.
    public class UHAndroidConnector
    {
        private static UHAndroidConnector instance = null;

        public static UHAndroidConnector Get
        {
            get
            {
                if (instance == null)
                {
                    instance = new UHAndroidConnector();
                }

                return instance;
            }
        }

        public bool isDevMode;

        public void SetDevMode()
        {
            isDevMode = true;
            UHLog.Log("native dev mode");
        }
    }
}
