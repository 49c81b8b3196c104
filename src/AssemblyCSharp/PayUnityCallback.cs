/*
 * Holds the payment success and failure handlers in static fields that the whole program shares.
 */
namespace AssemblyCSharp
{
    /// <summary>
    /// 天朝计费回调
    /// </summary>
    public static class PayUnityCallback
    {
        public static PaySuccessHandler paySuccessHandler;      // 计费成功
        public static PayFailureHandler payFailureHandler;      // 计费失败
    }
}
