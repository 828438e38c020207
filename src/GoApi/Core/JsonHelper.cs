/*
 * Shared JSON settings and date formatting for the services. The resolver lets deserialization
 * fill properties whose setter is not public, such as the internal Id and TotalAmount setters,
 * which the default resolver would leave unset.
 */
using System;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace GoApi.Core
{
    public static class JsonHelper
    {
        /// <summary>
        /// Settings for reading and writing the API's JSON; properties with an internal setter are filled when reading an answer
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new NonPublicSetterContractResolver()
        };

        public static string DateTimeToIso(DateTime? value)
        {
            // Null gives null, which DataService then leaves out of the query; otherwise the
            // result has seconds precision and no time zone, so midnight ends in T00:00:00.
            return value?.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        private class NonPublicSetterContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                // Any property with a setter of any visibility becomes writable; properties with
                // no setter keep whatever the base resolver decided.
                if (member is PropertyInfo propertyInfo && propertyInfo.SetMethod != null)
                {
                    property.Writable = true;
                }
                return property;
            }
        }
    }
}
