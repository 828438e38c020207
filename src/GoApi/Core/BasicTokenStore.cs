using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace GoApi.Core
{
    /// <summary>
    /// Keeps one access token in a file, with when it expires and the client key and base address it was given for
    /// </summary>
    public class BasicTokenStore
    {
        private readonly string fileName;
        private readonly Encoding encoding;

        public BasicTokenStore(string fileName, Encoding encoding)
        {
            this.fileName = fileName;
            this.encoding = encoding ?? Encoding.UTF8;
        }

        internal StoredToken Read()
        {
            return File.Exists(fileName) ? JsonConvert.DeserializeObject<StoredToken>(File.ReadAllText(fileName, encoding)) : null;
        }

        internal void Write(StoredToken token)
        {
            File.WriteAllText(fileName, JsonConvert.SerializeObject(token), encoding);
        }
    }

    internal class StoredToken
    {
        public string AccessToken { get; set; }

        public DateTime Expires { get; set; }

        public string ClientKey { get; set; }

        public string EndPoint { get; set; }
    }
}
