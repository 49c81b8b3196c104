using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api  {
    /*
     * Interface for Result callbacks.  When using this interface,
     * the callback will be invoked on the UI thread.
     */
    public interface ResultCallback<R> where R : global::Com.Google.Android.Gms.Common.Api.Result {
        /*
         * Called when the result is ready.
         * result The result from the previous call.
         */
        void onResult(R arg_Result_1);
    }
}
