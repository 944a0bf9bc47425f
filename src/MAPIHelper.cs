using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace OutlookAddIn
{
    /// <summary>
    /// Contains interface IDs for relevant MAPI objects and the correct methods to get the text of MAPI message's header
    /// </summary>
    public class MAPIHelper
    {
        // IID definitions for some interfaces we need - use OutlookSpy to get the values of other objects e.g. IFolder_iid if you need them
        private const string IID_IMAPISession = "00020300-0000-0000-C000-000000000046";
        /// <summary>
        /// GUID strings for MAPI interfaces. GetMAPIProperty passes IID_IMAPIProp to
        /// QueryInterface.
        /// </summary>
        private const string IID_IMAPIProp = "00020303-0000-0000-C000-000000000046";
        private const string IID_IMAPITable = "00020301-0000-0000-C000-000000000046";
        private const string IID_IMAPIMsgStore = "00020306-0000-0000-C000-000000000046";
        private const string IID_IMAPIFolder = "0002030C-0000-0000-C000-000000000046";
        private const string IID_IMAPISpoolerService = "0002031E-0000-0000-C000-000000000046";
        private const string IID_IMAPIStatus = "0002031E-0000-0000-C000-000000000046";
        private const string IID_IMessage = "00020307-0000-0000-C000-000000000046";
        private const string IID_IAddrBook = "00020309-0000-0000-C000-000000000046";
        private const string IID_IProfSect = "00020304-0000-0000-C000-000000000046";
        private const string IID_IMAPIContainer = "0002030B-0000-0000-C000-000000000046";
        private const string IID_IABContainer = "0002030D-0000-0000-C000-000000000046";
        private const string IID_IMsgServiceAdmin = "0002031D-0000-0000-C000-000000000046";
        private const string IID_IProfAdmin = "0002031C-0000-0000-C000-000000000046";
        private const string IID_IMailUser = "0002030A-0000-0000-C000-000000000046";
        private const string IID_IDistList = "0002030E-0000-0000-C000-000000000046";
        private const string IID_IAttachment = "00020308-0000-0000-C000-000000000046";
        private const string IID_IMAPIControl = "0002031B-0000-0000-C000-000000000046";
        private const string IID_IMAPILogonRemote = "00020346-0000-0000-C000-000000000046";
        private const string IID_IMAPIForm = "00020327-0000-0000-C000-000000000046";

        /// <summary>
        /// MAPI Property Constants
        /// </summary>
        public const uint PR_TRANSPORT_MESSAGE_HEADERS = 0x007D001E; // use on message
        /// <summary>
        /// The body of a email 
        /// </summary>
        public const uint PR_BODY = 0x1000001E;
        /// <summary>
        /// The low 16 bits of a tag give the property type: 0x001E is an ANSI string and 0x0102 is
        /// binary. PR_HTML shares id 0x1013 with PR_BODY_HTML but is binary. GetMAPIProperty reads
        /// every value as an ANSI string pointer, so it yields text only for 001E tags.
        /// </summary>
        public const uint PR_BODY_HTML = 0x1013001E;
        public const uint PR_HTML = 0x10130102;
        /// <summary>
        /// Contains a user's full name
        /// </summary>
        public const uint PR_DISPLAY_NAME = 0x3001001E;
        /// <summary>
        /// subject
        /// </summary>
        public const uint PR_SUBJECT = 0x0037001E;

        /// <summary>
        /// Contains the email address of a resource
        /// </summary>
        public const uint PR_EMAIL_ADDRESS = 0x3003001E;

        /// <summary>
        /// NOT CONTAIN the actual email address of a resource, but it SHOULD contain a string that can be used in a client's rule UI as an identification of the author.
        /// </summary>
        public const uint PR_NEG_EMAIL_ADDRESS = 0x7FF0EFE2;

        /// <summary>
        /// Specifies the SMTP address for the sender of the message.
        /// </summary>
        public const uint PR_SMTP_ADDRESS = 0x39FE001E;

        public const uint PR_ADDRTYPE = 0x3002001E;

        /// <summary>
        /// HRESULT success value returned by QueryInterface and HrGetOneProp.
        /// </summary>
        private const int S_OK = 0;
        //declarations for MAPI API used

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "HrGetOneProp@12")]
        private static extern int HrGetOneProp(IntPtr pmp, uint ulPropTag,
           out IntPtr ppProp);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "HrSetOneProp@8")]
        private static extern void HrSetOneProp(IntPtr pmp);

        /// <summary>
        /// Buffers returned by HrGetOneProp were allocated by MAPI and must be freed here, not
        /// through Marshal.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "MAPIFreeBuffer@4")]
        private static extern void MAPIFreeBuffer(IntPtr lpBuffer);

        /// <summary>
        /// Each call must be paired with MAPIUninitialize. GetMAPIProperty does this in its finally
        /// block.
        /// </summary>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "MAPIInitialize")]
        private static extern void MAPIInitialize(IntPtr lpMapiInit);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi, EntryPoint = "MAPIUninitialize")]
        private static extern void MAPIUninitialize();


        // C Sharp - http://msdn.microsoft.com/en-us/library/office/gg309531(v=exchg.80).aspx
        // managed interface - http://msdn.microsoft.com/en-us/library/office/cc765775(v=exchg.80).aspx

        //Structure used to pass the MAPI properties

        private struct SPropValue
        {
            //property tag
            public int ulPropTag;
            //some padding
            public int dwAlignPad;
            //the property value
            // fake all types by making this a long and manually constructing appropirate structure in managed code
            public long Value;
        }

        /// <summary>
        /// Returns the specified MAPI property.
        /// There are probably faster ways of doing this:- http://social.msdn.microsoft.com/Forums/en/exchangesvrdevelopment/thread/bc7faef5-54c4-4392-9db3-86d1bd97d5e9 
        /// but this is low volume so it shouln't have a huge impact.
        /// Usage example :- 
        /// MAPIHelper oMAPIHelper = new MAPIHelper();
        /// var transport_headers = oMAPIHelper.GetMAPIProperty(olApp.ActiveExplorer().Selection[1].PropertyAccessor, MAPIHelper.PR_TRANSPORT_MESSAGE_HEADERS);
        /// </summary>
        /// <param name="oMAPIObject">Managed &lt;a href="http://msdn.microsoft.com/en-us/library/office/cc765775.aspx">MAPI object&lt;/a>, use the PropertyAccessor property of an Outlook MailItem, for example</param>
        /// <param name="uiPropertyTag">MAPI uint address</param>
        /// <returns>The MAPI property value</returns>
        public string GetMAPIProperty(object oMAPIObject, uint uiPropertyTag)
        {
            // Failures return fixed text such as this instead of throwing or returning null.
            // Callers must compare against these strings.
            if (oMAPIObject == null)
            {
                return "No MAPI Object";
            }
            string prop_value = "";

            //pointer to the returned property
            IntPtr ptrPropValue = IntPtr.Zero;
            //pointer to  the IUnknown interface of the source object 
            IntPtr ptrUnk = IntPtr.Zero;
            //pointer to the MAPI interface object
            IntPtr ptrInterface = IntPtr.Zero;
            try
            {
                // Initialized on every call because the finally block uninitializes on every call.
                MAPIInitialize(IntPtr.Zero);
                // Adds a reference to the COM object, balanced by Marshal.Release in finally.
                ptrUnk = Marshal.GetIUnknownForObject(oMAPIObject);
                // HrGetOneProp needs an IMAPIProp pointer, not the raw IUnknown.
                Guid guid = new Guid(IID_IMAPIProp);//BASE INTERFACE FOR ALL MAPI OBJECTS
                // ptrUnk is native code pointer to PropertyAccessor object - this is IUnknown interface, so start there and work up to base interface by specifying IID_IMAPIProp
                if (Marshal.QueryInterface(ptrUnk, ref guid, out ptrInterface) != S_OK )
                {
                    // The finally block still runs after this return, releasing ptrUnk and
                    // uninitializing MAPI.
                    return "failed to get MAPI property";
                }
                // call HrGetOneProp to get the structure containing the property - so need to convert to sruct then use signature e.g.
                try
                {
                    // A failing HRESULT and a null result pointer are both treated as an absent
                    // property.
                    if (HrGetOneProp(ptrInterface, uiPropertyTag, out ptrPropValue) != S_OK || ptrPropValue == IntPtr.Zero)
                    {
                        return "No Property";
                    }
                    // unmarshal to struct and read property detail
                    SPropValue retrieved_raw_property = (SPropValue)Marshal.PtrToStructure(ptrPropValue, typeof(SPropValue));
                    // The string is copied into managed memory here, before the finally block
                    // frees the MAPI buffer it points into.
                    prop_value = Marshal.PtrToStringAnsi(new IntPtr(retrieved_raw_property.Value));
                }
                catch (Exception e1)
                {
                    // Read errors are only logged, so the method returns "" in that case.
                    Globals.OSOP.Log(e1.Message, "ERROR");
                }
            }
            finally
            {
                // free property buffer
                if (ptrPropValue != IntPtr.Zero)
                    MAPIFreeBuffer(ptrPropValue);
                // release unmanaged code pointers
                if (ptrInterface != IntPtr.Zero)
                    Marshal.Release(ptrInterface);
                // The interface from QueryInterface and the IUnknown each hold their own
                // reference, so both need releasing. Each is released only if it was obtained.
                if (ptrUnk != IntPtr.Zero)
                    Marshal.Release(ptrUnk);

                // Runs last, after every MAPI buffer and pointer from this call has been released.
                MAPIUninitialize();
            }

            return prop_value;
        }
        /// <summary>
        /// Dictionary meant to map MAPI error codes to their text description; it is empty and nothing reads it
        /// </summary>
        Dictionary<string, string> MAPI_ERRORS = new Dictionary<string, string>();
    }
}
