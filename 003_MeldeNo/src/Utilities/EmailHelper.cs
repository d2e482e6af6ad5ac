/*
 * Opens the platform email composer prefilled with a subject, body and recipient list, so the user
 * can finish and send the message.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace MeldeNo.Utilities
{
    public class EmailHelper
    {
        public async System.Threading.Tasks.Task SendEmail(string subject, string body, List<string> recipients)
        {
            // Every exception, including an unsupported device, is swallowed, so callers get no
            // sign of failure.
            try
            {
                var message = new EmailMessage
                {
                    Subject = subject,
                    Body = body,
                    To = recipients,
                };
                await Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException)
            {
                // Email is not supported on this device
            }
            catch (Exception)
            {
                // Some other exception occurred
            }
        }
    }
}
