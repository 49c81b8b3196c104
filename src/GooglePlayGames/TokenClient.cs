/*
 * GetEmail and GetAccessToken return values directly. The other GetEmail overload and GetIdToken
 * deliver their values later through callbacks. SetRationale stores a rationale string.
 */
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// Abstraction of a token client. These deal with authentication tokens and
    /// authorization codes so access may be granted to the server.
    /// </summary>
    internal interface TokenClient
    {
        string GetEmail();

        void GetEmail(Action<CommonStatusCodes, string> callback);

        string GetAccessToken();

        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
    }
