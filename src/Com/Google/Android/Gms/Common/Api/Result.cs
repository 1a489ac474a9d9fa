namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// The result of a request made in the API.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Status of a completed API request.
        /// </summary>
        Status getStatus();
    }
}
