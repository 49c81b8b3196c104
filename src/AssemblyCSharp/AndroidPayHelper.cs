/*
 * Singleton that charges for a gun through Billing.TaptapPay with the gun's id and unlockRmb
 * price. It hands the outcome to the PayUnityCallback success or failure handler with that id. If
 * the matching handler is unset, the outcome is dropped.
 */
namespace AssemblyCSharp
{
    /// <summary>
    /// 天朝计费(Taptap)
    /// </summary>
    public class AndroidPayHelper
    {
        private static readonly AndroidPayHelper helper = new AndroidPayHelper();

        public static AndroidPayHelper sharedHelper()
        {
            return helper;
        }

        /**
         * 购买武器, 结果回调 PayUnityCallback.
         */
        public void startPayGun(GunInfo info)
        {
            // The id is copied before the call, so the callback reports the id the purchase began
            // with.
            int gunId = info.gunId;
            Billing.TaptapPay.Pay(gunId, info.unlockRmb, (paid) =>
            {
                if (paid)
                {
                    if (PayUnityCallback.paySuccessHandler != null)
                    {
                        PayUnityCallback.paySuccessHandler(gunId);
                    }
                }
                else if (PayUnityCallback.payFailureHandler != null)
                {
                    PayUnityCallback.payFailureHandler(gunId);
                }
            });
        }
    }
}
