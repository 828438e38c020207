namespace GoApi.Core
{
    public interface IAuthorization
    {
        /// <summary>
        /// The access token to send with a call: the stored one while it is valid, else a new one
        /// </summary>
        string GetAccessToken();

        /// <summary>
        /// Signs in anew, for when the server no longer accepts the current token
        /// </summary>
        string RenewAccessToken();
    }
}
