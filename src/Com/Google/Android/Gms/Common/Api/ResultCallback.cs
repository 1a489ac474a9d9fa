namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// A callback to be invoked when an asynchronous call completes.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Called when the pending result completes.
        /// </summary>
        void onResult(R result);
    }
}
