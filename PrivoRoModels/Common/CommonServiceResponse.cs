namespace PrivoRo.Models.Common
{
    /// <summary>
    /// The envelope of every operation's answer: Result is 1 (or positive) on success with
    /// Result_value filled, 0 with Error_value filled on failure.
    /// </summary>
    public class CommonServiceResponse<T>
    {
        public long Result { get; set; }
        public T Result_value { get; set; }
        public CommonCustomError Error_value { get; set; }
    }
}
