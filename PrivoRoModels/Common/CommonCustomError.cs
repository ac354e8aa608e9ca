/*
 * Error detail of CommonServiceResponse.Error_value: a code and readable text.
 */
namespace PrivoRo.Models.Common
{
    public class CommonCustomError
    {
        public int ErrorCode { get; set; }
        public string ErrorText { get; set; }
    }
}
