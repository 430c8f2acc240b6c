/*
 * Keeps one lazily created UHNetwork for the whole program, whose only state is the public
 * isDevMode flag.
 */
namespace RaldaVo
{
    public class UHNetwork
    {
        private static UHNetwork instance = null;

        public static UHNetwork Get
        {
            get
            {
                if (instance == null)
                {
                    instance = new UHNetwork();
                }

                return instance;
            }
        }

        public bool isDevMode;
    }
}
