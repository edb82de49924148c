/*
 * Sends a caller's HTML text by SMTP to a fixed recipient, with a block of operating-system
 * details and the local time appended. SendMail builds the message and calls getSystemInfo for
 * that block. getSystemInfo uses getSystemValue to read each chosen property from the
 * Win32_OperatingSystem instances through WMI.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Windows.Forms;
using System.Management;


namespace torrimex
{
   public static class Mail
    {

       /// <summary>
       /// The body is empty, so calling this has no effect.
       /// </summary>
       public static void mail() 
       {
        
       }

       public static void SendMail(string MailText)
       {
           MailMessage msg = new MailMessage();

           msg.Subject = "Logs _ Launcher";
           msg.From = new MailAddress("launcher@mail.example", "Programme_TorriMex");
           msg.To.Add(new MailAddress("developer@mail.example", "Developpeur"));
           msg.IsBodyHtml = true;
           // The info block breaks lines with <br> because the body is HTML, so the "\n" before
           // the timestamp shows only as whitespace.
           msg.Body = MailText + "<br><br>*********************************SystemInfo: " + getSystemInfo() + "\n" + DateTime.Now.ToString();
           SmtpClient client = new SmtpClient("smtp.mail.example", 587);
           client.Credentials = new NetworkCredential("developer@mail.example", "<SMTP_PASSWORD>");
           // A failed send is reported in an error dialog and not rethrown, so callers cannot tell
           // whether the mail left. The finally block disposes client and message on both paths.
           try
           {
               client.Send(msg);
               return;
           }
           catch (Exception ex)
           {
               MessageBox.Show(ex.Message + "Erreur survenu lors de la communication avec le Developeur", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
               return ;
           }
           finally
           {
               client.Dispose();
               msg.Dispose();
           }
       }

       public static string getSystemInfo() 
       {
           string countryCode = null;
           string machineName = null;
           string registerUser = null;
           ManagementClass osClass = new ManagementClass("Win32_OperatingSystem");

           osClass.Options.UseAmendedQualifiers = true;

           PropertyDataCollection properties = osClass.Properties;
           Console.WriteLine("Property Name: ");  
           // Only three property names are matched. A name not found leaves its variable null,
           // which concatenates as an empty string in the result.
           foreach (PropertyData property in properties)
           {
               if (property.Name == "CountryCode")
                   countryCode = getSystemValue(property, osClass);
               else if (property.Name == "CSName")
                   machineName = getSystemValue(property, osClass);
               else if (property.Name == "RegisteredUser")
                   registerUser = getSystemValue(property, osClass);
           }
           return ("<br>CountryCode: " + countryCode + "<br>Nom de machine: "+ machineName + "<br>RegisteredUser: "+registerUser);
       }

       private static string getSystemValue(PropertyData property, ManagementClass osClass)
       {
           string returnValue = null;
           // Every instance is visited and the last one's value wins, so with no instances the
           // result stays null. ToString is called directly, so the property needs a value on each
           // instance.
           foreach (ManagementObject mo in osClass.GetInstances())
           {
               returnValue = mo.Properties[property.Name].Value.ToString();
           }
           return returnValue;
       }
    }
}
