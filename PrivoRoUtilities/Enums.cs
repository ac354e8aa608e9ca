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

        /// <summary>
        /// Module numbers as stored in ModuleType columns; same values as PrivoRo.Models.Common.CMModules.
        /// </summary>
        public enum CMModules
        {
            Producers = 9,
            Collaborators = 13,
            Projects = 14,
            Rappers = 15
        }
    }
}
