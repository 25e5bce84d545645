namespace JalveTix.Platform.Messages
{
    /// <summary>
    /// Definition of error headers structure that could be used by consumer to provide a more detailed
    /// explaination of an error condition occurred in the cluster. This is experimental code and might change
    /// </summary>
    public static class Protocol
    {
        /// <summary>
        /// When this field was set a consumer must provide a more detailed error message
        /// </summary>
        public const string ErrorUseErrorHeaders = "evo-use-error-headers";

        /// <summary>
        /// Error result
        /// </summary>
        public const string ErrorResult = "evo-error";

        /// <summary>
        /// Values used for the evo-error header.
        /// </summary>
        public static class Result
        {
            /// <summary>
            /// Indicates that the consumer tried to persist on DB an already existing key
            /// </summary>
            public const string DuplicatedKey = "duplicate-key";

            /// <summary>
            /// Indicates an unhandled exception into a cluster component
            /// </summary>
            public const string UnhandledException = "exception";
        }

        /// <summary>
        /// Extra error headers; the summary above marks this protocol as experimental.
        /// </summary>
        public const string ErrorReason = "evo-error-reason";
        /// <summary>
        /// A reference code for the error.
        /// </summary>
        public const string ErrorRefCode = "evo-error-refcode";
        /// <summary>
        /// A textual explanation of the error.
        /// </summary>
        public const string ErrorExplain = "evo-error-explain";
    }
}
