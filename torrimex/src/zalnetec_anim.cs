/*
 * Drives a WebBrowser control that shows an animation page: play loads an address into it, and
 * changeIntroVolume injects and runs a script that sets the page's volume. owner_panel must be
 * assigned before either call.
 */
using System;
using System.Globalization;
using System.Security.Permissions;
using System.Timers;
using System.Windows.Forms;

using Timer = System.Timers.Timer;

namespace torrimex
{
    public class zalnetec_anim
    {
        public WebBrowser owner_panel;

        public zalnetec_anim()
        {

        }

        public void play(string path)
        {
            Common.debug("path webanim => " + path);
            try
            {
                owner_panel.Navigate(new Uri(path));
                owner_panel.Refresh();
            }
            catch(Exception ex)
            {
                Common.debug("ERROR => "+ex.Message);
                // The error is logged and then rethrown with its original stack, so callers still
                // see the failure.
                throw;
            }
        }
        
        public void changeIntroVolume(string volume)
        {
            double volumeValue;
            // Accepts only a finite number that uses a dot for decimals, such as " 0.5 " after
            // trimming; null, text, NaN or infinity is logged and ignored.
            if (volume == null || !double.TryParse(volume.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out volumeValue)
                || double.IsNaN(volumeValue) || double.IsInfinity(volumeValue))
            {
                Common.debug("ERROR => invalid volume value");
                return;
            }

            HtmlElement head = owner_panel.Document.GetElementsByTagName("head")[0];
            HtmlElement scriptEl = owner_panel.Document.CreateElement("script");
            // The invariant "R" format keeps the dot in the script, so 0.5 becomes "volume_sound =
            // 0.5;" under any system culture.
            scriptEl.SetAttribute("text", "function try_volume(){volume_sound = " + volumeValue.ToString("R", CultureInfo.InvariantCulture) + ";}");

            Common.debug(" script:" + scriptEl.GetAttribute("text")+volume.ToString());

            // The function must be in the head before InvokeScript can call it, so the page needs
            // a loaded document with a head element.
            head.AppendChild(scriptEl);
            owner_panel.Document.InvokeScript("try_volume");
        }
    }
}
