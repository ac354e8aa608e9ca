namespace PrivoRo.Utilities
{
    public static class Enums
    {
        public enum ResultType
        {
            error = 0,
            success = 1
        }

        public enum UserMessageId
        {
            Common_DefaultError = 101,
            Common_FunctionError = 102
        }
    }
}
