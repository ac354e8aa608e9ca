namespace PrivoRo.Models.Common
{
    /// <summary>
    /// The body of every operation that needs a signed-in user: the session token, the client's
    /// time stamp and the operation's own request.
    /// </summary>
    public class CommonServiceRequestWithToken<T>
    {
        public string AuthenticationToken { get; set; }
        public int UserTimeStamp { get; set; }
        public T RequestParam { get; set; }
    }
}
