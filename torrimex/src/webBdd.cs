/*
 * Posts a form-encoded string to the launch address from the settings on a background thread and
 * logs the attempt. sendRequest stores the data in NextData and starts a new thread running
 * sendingRequest, which reads that field.
 */
using System;
using System.Net;
using System.Threading;



namespace torrimex
{
    public class webBdd
    {

        public Thread web_sendThread;
        public string NextData = "";

        public webBdd()
        {
        }

        public void sendRequest(string data)
        {
            NextData = data;
            web_sendThread = new Thread(sendingRequest);
            web_sendThread.Start();
        }

        //thread function
        public void sendingRequest()
        {
            string url = Common.sfpsettings.url_launchingGate;
            using (WebClient wc = new WebClient())
            {
                try
                {

                    wc.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // The upload only starts here and the call returns at once, so the catch sees
                    // only errors raised while starting it, such as a malformed address.
                    wc.UploadStringAsync(new Uri(url), NextData);
                    Common.debug("Send launching request: " + url+"?"+NextData, true);
                }
                catch (Exception ex)
                {
                    Common.debug("webBdd ERROR url => "+url+"?"+NextData+" msg => " + ex.Message, true);
                }
            }

        }
    }
}
