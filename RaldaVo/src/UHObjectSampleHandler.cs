/*
 * Records taps. init starts a coroutine on the given MonoBehaviour, and on each frame while the
 * SDK is started that coroutine answers a left mouse press by running shotRaycast and then logging
 * selectObjectId as a tap.
 */
using System.Collections;
using UnityEngine;

namespace RaldaVo
{
    public class UHObjectSampleHandler
    {
        public delegate void ShotRaycastDele();

        private static UHObjectSampleHandler instance = null;

        public static UHObjectSampleHandler Get
        {
            get
            {
                if (instance == null)
                {
                    instance = new UHObjectSampleHandler();
                }

                return instance;
            }
        }

        public ShotRaycastDele shotRaycast;
        public string selectObjectId = string.Empty;

        public void init(MonoBehaviour sampler)
        {
            sampler.StartCoroutine(Sample());
        }

        IEnumerator Sample()
        {
            // Ends once Quit clears isStarted; if init runs before UHMainManager.init, the loop
            // never starts.
            while (UHMainManager.Get.isStarted)
            {
                if (Input.GetMouseButtonDown(0) && shotRaycast != null)
                {
                    shotRaycast();
                    UHMainManager.Get.SessionMgr.AddTap(selectObjectId);
                }

                yield return null;
            }
        }
    }
}
