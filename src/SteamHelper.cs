/*
 * Wraps Steamworks calls in a lazily created singleton: the user's SteamID, DLC install checks and
 * an auth session ticket request. The ticket request has two steps.
 * RequestSteamAuthSessionTicketString registers a Steam callback, fetches the ticket bytes and
 * stores them as a hex string on the singleton. When Steam reports the ticket result, the callback
 * pairs that string with the result code and hands both to the caller's delegate.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Steamworks;
using Newtonsoft.Json;

public class SteamHelper
{
    private static SteamHelper m_instance = null;

    private SteamHelper() { }
    
    /// <summary>
    /// Created on first access; every method below goes through this one object, so the stored
    /// delegate, callback registration and ticket string are shared.
    /// </summary>
    public static SteamHelper Instance
    {
        get
        {
            if (m_instance == null) { m_instance = new SteamHelper(); }
            return m_instance;
        }
    }

    public class AuthSessionTicketStringResponse
    {
        public AuthSessionTicketStringResponse(Steamworks.EResult _eResult, string _ticket)
        {
            m_eResult = _eResult;
            m_ticket = _ticket;
        }
        /// <summary>
        /// Leaves m_eResult at the enum's default value.
        /// </summary>
        public AuthSessionTicketStringResponse(string _ticket)
        {
            m_ticket = _ticket;
        }

        public string m_ticket { get; set; }
        public Steamworks.EResult m_eResult { get; set; }
    }

    public class SteamHelperException : Exception
    {
        public SteamHelperException() : base() { }
        /// <summary>
        /// m_code identifies the failure; the ticket request uses 100 when Steam is not
        /// initialized.
        /// </summary>
        public SteamHelperException(int _code, string _message) : base(_message)
        {
            m_code = _code;
        }
        public SteamHelperException(int _code, string _message, Exception _innerException) : base(_message, _innerException)
        {
            m_code = _code;
        }
        protected SteamHelperException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public int m_code { get; set; }

    }

    private System.Action<SteamHelper.AuthSessionTicketStringResponse> m_callbackMethod;
    private string m_steamAuthSessionTicketString = string.Empty;
    private Callback<GetAuthSessionTicketResponse_t> m_ticketResponse;
    /// <summary>
    /// Throws code 100 if Steam is not initialized; with a null delegate it only clears the stored
    /// string and requests nothing. A new request disposes the previous callback registration and
    /// replaces the stored delegate, so only the latest caller is answered.
    /// </summary>
    public void RequestSteamAuthSessionTicketString(System.Action<SteamHelper.AuthSessionTicketStringResponse> _callbackMethod)
    {
        SteamHelper.Instance.m_steamAuthSessionTicketString = string.Empty;

        if (SteamManager.Initialized == false)
        {
            throw new SteamHelperException(100, "SteamManager is not Initialized. No Authentication request is possible");
        }

        if (_callbackMethod != null)
        {
            // Get the ticket and convert it to a string
            SteamHelper.Instance.m_callbackMethod = _callbackMethod;
            if (SteamHelper.Instance.m_ticketResponse != null) { SteamHelper.Instance.m_ticketResponse.Dispose(); }
            SteamHelper.Instance.m_ticketResponse = Callback<GetAuthSessionTicketResponse_t>.Create(SteamHelper.Instance.GetSteamAuthSessionTicketString_callback);
            byte[] ticket = new byte[1024];
            uint ticketSize = 0;

            // The ticket is written into a 1024-byte buffer; ticketSize reports how many bytes are
            // valid, and the trimmed copy keeps just those.
            HAuthTicket hTicket = SteamUser.GetAuthSessionTicket(ticket, 1024, out ticketSize);

            byte[] ticketTrimmed = new byte[ticketSize];
            Array.Copy(ticket, ticketTrimmed, ticketTrimmed.Length);

            StringBuilder str = new StringBuilder(ticketTrimmed.Length * sizeof(byte));
            // Each byte becomes two lowercase hex digits, e.g. 0x0A gives "0a", so the string is
            // twice the ticket length; it is stored before Steam's response callback reads it.
            foreach (byte b in ticketTrimmed)
            {
                str.AppendFormat("{0:x2}", b);
            }

            SteamHelper.Instance.m_steamAuthSessionTicketString = str.ToString();
        }

    }
    private void GetSteamAuthSessionTicketString_callback(GetAuthSessionTicketResponse_t _steamResponse)
    {
        // An invalid ticket handle forces k_EResultFail whatever result Steam reported.
        bool bSuccess = _steamResponse.m_hAuthTicket != HAuthTicket.Invalid;
        SteamHelper.AuthSessionTicketStringResponse response = new SteamHelper.AuthSessionTicketStringResponse(bSuccess == false ? EResult.k_EResultFail : _steamResponse.m_eResult, SteamHelper.Instance.m_steamAuthSessionTicketString);
        SteamHelper.Instance.m_callbackMethod(response);
        // Delegate and string are cleared after the delegate runs, so each request is answered
        // once.
        SteamHelper.Instance.m_callbackMethod = null;

        SteamHelper.Instance.m_steamAuthSessionTicketString = string.Empty;
    }

    public CSteamID GetSteam64()
    {
        return SteamUser.GetSteamID();
    }

    /// <summary>
    /// Wraps the id in AppId_t and asks Steam whether that DLC is installed.
    /// </summary>
    public bool HasDLC(uint pDlcAppId)
    {
        AppId_t dlcId = new AppId_t(pDlcAppId);//DLC id 
        return SteamApps.BIsDlcInstalled(dlcId);
    }

    /// <summary>
    /// Checks one fixed DLC app id through HasDLC; HasBackerPlusDLC below does the same with
    /// another id.
    /// </summary>
    public bool HasBackerDLC()
    {
        return HasDLC(807700);
    }

    public bool HasBackerPlusDLC()
    {
        return HasDLC(851990);
    }

}
