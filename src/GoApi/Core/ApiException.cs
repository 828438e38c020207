/*
 * Error types for the API: DataService and Authorization throw ApiException on a failing status,
 * with the status code and response body in its message, and ApiValidationException adds a
 * ValidationInfo holding exception and summary text.
 */
using System;

namespace GoApi.Core
{
    public class ApiException : Exception
    {
        public ApiException(string message)
            : base(message)
        {
        }
    }

    public class ApiValidationException : ApiException
    {
        public ApiValidationException(string message, ValidationInfo info)
            : base(message)
        {
            Info = info;
        }

        public ValidationInfo Info { get; }
    }

    public class ValidationInfo
    {
        public string Exception { get; set; }

        public string Summary { get; set; }
    }
}
