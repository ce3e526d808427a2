/*
 * Turns a series of threshold-crossing readings into a width and height, gathers socket data
 * asynchronously until a reply ends, and re-applies localized resources to a form.
 * CalculateSizeFromReadings reads only its argument and the Threshold, Polarity and Dpi members.
 * OnReceiveCallback keeps restarting itself on the socket, appending receiveBuffer contents to
 * receivedBytes. It signals receiveDone when a reply looks complete, closed or failed, so code
 * waiting on that signal can then read receivedBytes. SetLang switches the thread's UI culture,
 * then walks the control tree through ApplyResourcesRecursive, which passes menus and toolbar
 * buttons to their own helpers.
 */
namespace RFIDCalibration
{
    public partial class RFIDCalibrationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Treats the readings as a two-level signal and measures, in readings, the first high run
        /// (rise) and first low run (fall), then a second rise and fall. It writes scaled results
        /// to width and height, and every failure path writes 0 to both.
        /// </summary>
        private void CalculateSizeFromReadings(string[] readings, ref float width, ref float height)
        {
            try
            {
                // isHigh and isLow hold the current level for the first pair of runs; each start
                // and end flag latches, so each index is recorded at most once.
                bool isHigh = false;
                bool isLow = false;
                bool riseStarted = false;
                bool fallStarted = false;
                bool riseEnded = false;
                bool fallEnded = false;
                int fallStart = 0;
                int riseStart = 0;
                int fallEnd = 0;
                int riseEnd = 0;
                // The second set mirrors the first, using secondHigh and secondLow as its level.
                bool secondHigh = false;
                bool secondLow = false;
                bool secondRiseStarted = false;
                bool secondFallStarted = false;
                bool secondRiseEnded = false;
                bool secondFallEnded = false;
                int secondFallStart = 0;
                int secondRiseStart = 0;
                int secondFallEnd = 0;
                int secondRiseEnd = 0;
                // The loop stops before the final entry, so the last reading never affects the
                // result; a reading equal to Threshold passes neither comparison and changes
                // nothing.
                for (int i = 0; i < readings.Length - 1; i++)
                {
                    // The first reading only seeds the starting level; no start or end is ever
                    // recorded at index 0.
                    if (i == 0)
                    {
                        // With Polarity 1 a value above Threshold counts as high; any other
                        // Polarity inverts the test, and the two branches below mirror each other.
                        if (Polarity == 1)
                        {
                            if (int.Parse(readings[i]) > Threshold)
                            {
                                isHigh = true;
                                isLow = false;
                            }
                            else
                            {
                                isHigh = false;
                                isLow = true;
                            }
                        }
                        else
                        {
                            if (int.Parse(readings[i]) < Threshold)
                            {
                                isHigh = true;
                                isLow = false;
                            }
                            else
                            {
                                isHigh = false;
                                isLow = true;
                            }
                        }
                    }
                    else if (Polarity == 1)
                    {
                        // Being one else-if chain, at most one event is recorded per reading, and
                        // the rise-start test precedes the fall-end test. With Threshold 50 and
                        // readings 80,10,10,80,80,80,10: the fall starts at 1, index 3 starts the
                        // rise, so the fall ends at 4 and the rise at 6, giving fall and rise
                        // lengths of 4 each.
                        if ((!fallStarted && !fallEnded) & isHigh && int.Parse(readings[i]) < Threshold)
                        {
                            isHigh = false;
                            isLow = true;
                            fallStart = i;
                            fallStarted = true;
                        }
                        else if ((!riseStarted && !riseEnded) & isLow && int.Parse(readings[i]) > Threshold)
                        {
                            isHigh = true;
                            isLow = false;
                            riseStart = i;
                            riseStarted = true;
                        }
                        else if (fallStarted && !fallEnded && int.Parse(readings[i]) > Threshold)
                        {
                            // Ending the first fall arms the second pass at a high level, ending
                            // the first rise arms it at a low level, and whichever ends later sets
                            // the level.
                            fallEnd = i;
                            fallEnded = true;
                            secondHigh = true;
                            secondLow = false;
                        }
                        else if (riseStarted && !riseEnded && int.Parse(readings[i]) < Threshold)
                        {
                            riseEnd = i;
                            riseEnded = true;
                            secondHigh = false;
                            secondLow = true;
                        }
                        else if ((fallStarted & fallEnded && !secondFallStarted && !secondFallEnded) & secondHigh && int.Parse(readings[i]) < Threshold)
                        {
                            // Every second-pass event requires the first fall to have ended, but
                            // not the first rise.
                            secondHigh = false;
                            secondLow = true;
                            secondFallStart = i;
                            secondFallStarted = true;
                        }
                        else if ((fallStarted & fallEnded && !secondRiseStarted && !secondRiseEnded) & secondLow && int.Parse(readings[i]) > Threshold)
                        {
                            secondHigh = true;
                            secondLow = false;
                            secondRiseStart = i;
                            secondRiseStarted = true;
                        }
                        else if (fallStarted & fallEnded & secondFallStarted && !secondFallEnded && int.Parse(readings[i]) > Threshold)
                        {
                            secondFallEnd = i;
                            secondFallEnded = true;
                        }
                        else if (fallStarted & fallEnded & secondRiseStarted && !secondRiseEnded && int.Parse(readings[i]) < Threshold)
                        {
                            secondRiseEnd = i;
                            secondRiseEnded = true;
                        }
                    }
                    else if ((!fallStarted && !fallEnded) & isHigh && int.Parse(readings[i]) > Threshold)
                    {
                        isHigh = false;
                        isLow = true;
                        fallStart = i;
                        fallStarted = true;
                    }
                    else if ((!riseStarted && !riseEnded) & isLow && int.Parse(readings[i]) < Threshold)
                    {
                        isHigh = true;
                        isLow = false;
                        riseStart = i;
                        riseStarted = true;
                    }
                    else if (fallStarted && !fallEnded && int.Parse(readings[i]) < Threshold)
                    {
                        fallEnd = i;
                        fallEnded = true;
                        secondHigh = true;
                        secondLow = false;
                    }
                    else if (riseStarted && !riseEnded && int.Parse(readings[i]) > Threshold)
                    {
                        riseEnd = i;
                        riseEnded = true;
                        secondHigh = false;
                        secondLow = true;
                    }
                    else if ((fallStarted & fallEnded && !secondFallStarted && !secondFallEnded) & secondHigh && int.Parse(readings[i]) > Threshold)
                    {
                        secondHigh = false;
                        secondLow = true;
                        secondFallStart = i;
                        secondFallStarted = true;
                    }
                    else if ((fallStarted & fallEnded && !secondRiseStarted && !secondRiseEnded) & secondLow && int.Parse(readings[i]) < Threshold)
                    {
                        secondHigh = true;
                        secondLow = false;
                        secondRiseStart = i;
                        secondRiseStarted = true;
                    }
                    else if (fallStarted & fallEnded & secondFallStarted && !secondFallEnded && int.Parse(readings[i]) < Threshold)
                    {
                        secondFallEnd = i;
                        secondFallEnded = true;
                    }
                    else if (fallStarted & fallEnded & secondRiseStarted && !secondRiseEnded && int.Parse(readings[i]) > Threshold)
                    {
                        secondRiseEnd = i;
                        secondRiseEnded = true;
                    }
                }
                // With both passes complete, the second pass is used to check the first before
                // averaging.
                if (riseEnded & fallEnded & secondRiseEnded & secondFallEnded)
                {
                    // Lengths are inclusive index spans, so start 3 and end 6 give 4.
                    int riseLength = riseEnd - riseStart + 1;
                    int fallLength = fallEnd - fallStart + 1;
                    int secondRiseLength = secondRiseEnd - secondRiseStart + 1;
                    int secondFallLength = secondFallEnd - secondFallStart + 1;
                    // A first-pass length that differs from its second-pass length by more than
                    // 20% of the second is discarded. For example, a rise of 10 against 12 gives
                    // 2/12 ≈ 0.17 and is kept, while 9 gives 0.25 and becomes 0.
                    if (1f * System.Math.Abs(secondRiseLength - riseLength) / secondRiseLength > 0.2f)
                    {
                        riseLength = 0;
                    }
                    if (1f * System.Math.Abs(secondFallLength - fallLength) / secondFallLength > 0.2f)
                    {
                        fallLength = 0;
                    }
                    // One discarded length makes both dimensions 0.
                    if (riseLength == 0 || fallLength == 0)
                    {
                        width = 0f;
                        height = 0f;
                    }
                    else
                    {
                        // Adding 0.5 before truncating rounds half up: 10 and 11 give 10.5 + 0.5,
                        // so 11.
                        int averageRise = (int)((riseLength + secondRiseLength) / 2f + 0.5f);
                        int averageFall = (int)((fallLength + secondFallLength) / 2f + 0.5f);
                        // Dividing by Dpi/25.4 scales a count by 25.4/Dpi and the result is
                        // rounded to two decimals. With Dpi 203, an average of 11 becomes 11 /
                        // 7.992 ≈ 1.38. Width comes from the rise and height from the fall.
                        width = (float)System.Math.Round(averageRise / (Dpi / 25.4f), 2);
                        height = (float)System.Math.Round(averageFall / (Dpi / 25.4f), 2);
                    }
                }
                else if (riseEnded & fallEnded)
                {
                    // Without a complete second pass, the first-pass lengths are used unchecked.
                    int riseLength = riseEnd - riseStart + 1;
                    int fallLength = fallEnd - fallStart + 1;
                    width = (float)System.Math.Round(riseLength / (Dpi / 25.4f), 2);
                    height = (float)System.Math.Round(fallLength / (Dpi / 25.4f), 2);
                }
                else
                {
                    width = 0f;
                    height = 0f;
                }
            }
            catch
            {
                // Any exception, such as int.Parse rejecting a reading or a null array, also
                // yields 0 for both sizes instead of propagating.
                width = 0f;
                height = 0f;
            }
        }
        /// <summary>
        /// The completion handler for an asynchronous receive; the socket travels in AsyncState.
        /// Each call either starts the next receive with itself as callback or signals receiveDone.
        /// </summary>
        private void OnReceiveCallback(System.IAsyncResult result)
        {
            try
            {
                System.Net.Sockets.Socket socket = (System.Net.Sockets.Socket)result.AsyncState;
                // EndReceive returns the byte count from the matching BeginReceive, and 0 means
                // the remote side closed the connection.
                int count = socket.EndReceive(result);
                if (count > 0)
                {
                    // Only the first count bytes of receiveBuffer are new; the rest still hold
                    // earlier data.
                    for (int i = 0; i < count; i++)
                    {
                        receivedBytes.Add(receiveBuffer[i]);
                    }
                    // A completely filled buffer is taken to mean more data may follow. Another
                    // receive starts without checking the last byte.
                    if (count == receiveBuffer.Length)
                    {
                        socket.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(OnReceiveCallback), socket);
                    }
                    else
                    {
                        // A partly filled buffer ends the reply only when its last byte is one of
                        // three terminator values; otherwise more data is awaited.
                        if (receiveBuffer[count - 1] == 36 || receiveBuffer[count - 1] == 64 || receiveBuffer[count - 1] == 10)
                        {
                            receiveDone.Set();
                        }
                        else
                        {
                            socket.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(OnReceiveCallback), socket);
                        }
                    }
                }
                else
                {
                    // A closed connection also releases the waiter, with whatever receivedBytes
                    // already holds.
                    receiveDone.Set();
                }
            }
            catch (System.Exception)
            {
                // Exceptions, such as from a disposed socket, release the waiter too, so it does
                // not block on a receive that will never complete.
                receiveDone.Set();
            }
        }
        /// <summary>
        /// Picks a message by testing the start of CommonClass.LabelSoftLanguage against three
        /// string-table entries in order, with a default when none match. It shows the message in a
        /// modal box with an OK button and a stop icon.
        /// </summary>
        private void ShowLanguageMessage()
        {
            string message;
            if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(482)))
            {
                message = StringResources.StringTable.Get(37498);
            }
            else
            {
                if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5950)))
                {
                    message = StringResources.StringTable.Get(37526);
                }
                else
                {
                    if (CommonClass.LabelSoftLanguage.StartsWith(StringResources.StringTable.Get(5990)))
                    {
                        message = StringResources.StringTable.Get(37554);
                    }
                    else
                    {
                        message = StringResources.StringTable.Get(37606);
                    }
                }
            }
            System.Windows.Forms.MessageBox.Show(message, StringResources.StringTable.Get(6522), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Sets the current thread's UI culture to lang and, when a form is given, reloads its
        /// resources from formType's resource set so existing controls take the new language. A
        /// null form changes only the culture.
        /// </summary>
        public static void SetLang(string lang, System.Windows.Forms.Form form, System.Type formType)
        {
            // Only the calling thread is affected, and the CultureInfo constructor throws for
            // unrecognised names, which propagates to the caller.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
            if (form != null)
            {
                // The form itself is handled here with a fixed key, because the recursive walk
                // applies resources only to children, never to the control it starts from.
                System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(formType);
                componentResourceManager.ApplyResources(form, StringResources.StringTable.Get(37714));
                ApplyResourcesRecursive(form, componentResourceManager);
            }
        }
        /// <summary>
        /// Depth-first walk: a strip's items are handled first, then every child is looked up by
        /// Name and recursed into, so nested containers and their strips are reached too.
        /// </summary>
        private static void ApplyResourcesRecursive(System.Windows.Forms.Control control, System.ComponentModel.ComponentResourceManager resources)
        {
            // MenuStrip derives from ToolStrip, so it is tested first; otherwise it would take the
            // toolbar branch, which handles only ToolStripButton items.
            if (control is System.Windows.Forms.MenuStrip)
            {
                resources.ApplyResources(control, control.Name);
                System.Windows.Forms.MenuStrip menuStrip = (System.Windows.Forms.MenuStrip)control;
                if (menuStrip.Items.Count > 0)
                {
                    foreach (object item in menuStrip.Items)
                    {
                        ApplyMenuItemResources((System.Windows.Forms.ToolStripMenuItem)item, resources);
                    }
                }
            }
            else
            {
                // For other tool strips only ToolStripButton items are updated, and other item
                // kinds keep their current values.
                if (control is System.Windows.Forms.ToolStrip)
                {
                    resources.ApplyResources(control, control.Name);
                    System.Windows.Forms.ToolStrip toolStrip = (System.Windows.Forms.ToolStrip)control;
                    if (toolStrip.Items.Count > 0)
                    {
                        for (int i = 0; i < toolStrip.Items.Count; i++)
                        {
                            if (toolStrip.Items[i] is System.Windows.Forms.ToolStripButton)
                            {
                                ApplyButtonResources(toolStrip.Items[i] as System.Windows.Forms.ToolStripButton, resources);
                            }
                        }
                    }
                }
            }
            // A child whose Name has no entries in the resource set keeps its current values.
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                resources.ApplyResources(child, child.Name);
                ApplyResourcesRecursive(child, resources);
            }
        }
        /// <summary>
        /// Updates a menu item and, recursively, its whole drop-down tree; a null item is ignored.
        /// </summary>
        private static void ApplyMenuItemResources(System.Windows.Forms.ToolStripMenuItem menuItem, System.ComponentModel.ComponentResourceManager resources)
        {
            if (menuItem != null)
            {
                resources.ApplyResources(menuItem, menuItem.Name);
                if (menuItem.DropDownItems.Count > 0)
                {
                    for (int i = 0; i < menuItem.DropDownItems.Count; i++)
                    {
                        // Separators and other non-menu entries are skipped, together with
                        // anything beneath them.
                        if (menuItem.DropDownItems[i] is System.Windows.Forms.ToolStripMenuItem)
                        {
                            ApplyMenuItemResources(menuItem.DropDownItems[i] as System.Windows.Forms.ToolStripMenuItem, resources);
                        }
                    }
                }
            }
        }
        private static void ApplyButtonResources(System.Windows.Forms.ToolStripButton button, System.ComponentModel.ComponentResourceManager resources)
        {
            if (button != null)
            {
                resources.ApplyResources(button, button.Name);
            }
        }
        /// <summary>
        /// Disposes the components container only on an explicit Dispose, not from a finalizer,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
