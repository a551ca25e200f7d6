/*
 * Sends e-mail over SMTP with connection settings kept in the registry, and retries messages that
 * could not be delivered. The public Send overloads fill in sender, server, port, credentials and
 * SSL flag from the registry-backed properties and all lead to the full Send, which builds a
 * MailMessage with one of four body layouts and sends it. When that send throws, the message is
 * written to an emailQueue pickup folder beside the entry assembly and appended to emailQueueList,
 * a capped in-memory list. A background thread started by StartService goes through that list
 * every minute and resends each message with the current settings.
 */
using System;
using System.Threading;
using System.Collections;

using System.Net.Mail;
using Calrara.Server.Util;
using System.Net;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Plain data holder for one message, used by Send(EMail), which replaces an empty from with
    /// the configured sender.
    /// </summary>
    public class EMail
    {
        public string from = "";
        public string to = "";
        public string cc = "";
        public string bcc = "";
        public string subject = "";
        public string body = "";        
        /// <summary>
        /// Path of a file to attach, passed to the full Send as its attachment argument;
        /// attachfilename becomes the attachment's displayed name.
        /// </summary>
        public string attachfilepath;
        public string attachfilename;
    }

	/// <summary>
	/// Sends e-mails over SMTP and retries the queued ones.
	/// </summary>
	internal class OmniaEmailService : OmniaWatchableService
	{
		System.Threading.Thread th;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Messages whose network send failed, oldest first. Send appends to this list and the
        /// background thread removes the entries it delivers, so both share it.
        /// </summary>
        public ArrayList emailQueueList = new ArrayList();
		
		//****************************************************************

		public OmniaEmailService():base()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		//****************************************************************

		protected override void StartService()
		{
            // A missing SmtpServerAddress key is treated as a first start, and every SMTP setting
            // is written with a default: plain port 25, SSL port 587, SSL off.
            if( SmtpServerAddress == null )
            {
                SmtpServerAddress = "";
                SmtpServerPort = "25";
                SmtpServerSSLPort = "587";
                SmtpServerUsername = "";
                SmtpServerPassword = "";
                SmtpServerUseSSLPort = 0;
            }

            // Overwrites the registry value on every start; with 29 here, the cap check in Send
            // keeps the retry list at 30 messages at most.
            EmailQueueElementsInList = 29;
            
            // An empty or missing port falls back to 25. The SSL port falls back to 587, as SmtpClient
            // secures a connection with STARTTLS only.
            if (SmtpServerPort == "" || SmtpServerPort == null)
              SmtpServerPort = "25";

            if (SmtpServerSSLPort == "" || SmtpServerSSLPort == null)
              SmtpServerSSLPort = "587";

            th = new Thread(new ThreadStart(sendEmailFromPickupFolder));
            // As a background thread it does not keep the process alive when the service host
            // exits.
            th.IsBackground = true;
            th.Start();
		}//StartService

        //****************************************************************
        private void sendEmailFromPickupFolder()
        {            
            // Runs until StopService aborts the thread; each pass tries every queued message and
            // then sleeps for a minute.
            while(true)
            {
                for (int i = 0; i < emailQueueList.Count; i++)
                {
                    MailMessage msg = (MailMessage)emailQueueList[i];
                    try
                    {
                        // Settings are read again from the registry for each message, so a
                        // corrected server address or port takes effect on the next pass without a
                        // restart.
                        int port = int.Parse(SmtpServerPort);
                        SmtpClient smtp = new SmtpClient(SmtpServerAddress, port);// Create the SmtpClient for sending mail
                        if (SmtpServerUsername != "" && SmtpServerPassword != "")   // Add authentication
                        {
                            smtp.Credentials = new System.Net.NetworkCredential(SmtpServerUsername, SmtpServerPassword);                            
                        }

                        smtp.Send(msg);
                        // A delivered message leaves the list and is disposed; one that throws
                        // stays queued for the next pass, and one of the handlers below logs its
                        // error.
                        emailQueueList.RemoveAt(i);
                        msg.Dispose();
                        Logger.Instance.Debug("Email send successfully from array list!");
                    }
                    catch (ArgumentNullException ex)
                    {
                        Logger.Instance.Error(ServiceName + " exception on sending mail, ex: " + ex.Message);
                    }
                    catch (SmtpFailedRecipientsException ex)
                    {
                        Logger.Instance.Error(ServiceName + " exception on sending mail, ex: " + ex.Message);
                    }
                    catch (SmtpException ex)
                    {
                        Logger.Instance.Error(ServiceName + " exception on sending mail, ex: "                            
                                          + "[Message]: " + ex.Message
                                          + (ex.InnerException != null ? " [InnerEx]:" + ex.InnerException.Message : ""));
                    }
                    catch (ObjectDisposedException ex)
                    {
                        Logger.Instance.Error(ServiceName + " exception on sending mail, ex: " + ex.Message);
                    }
                    catch (InvalidOperationException ex)
                    {
                        Logger.Instance.Error(ServiceName + " exception on sending mail, ex: " + ex.Message);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Error(ServiceName + " exception on sending mail, ex: " + ex.Message);
                    }
                }//for
                // One minute between passes, so a queued message is retried about once a minute
                // until it is sent or the cap pushes it out.
                Thread.Sleep(60000);
            }//while

        }
		//****************************************************************

		protected override void StopService()
		{
            if (th != null && th.IsAlive)
            {
                // Abort is skipped when one is already pending, so it is not requested twice.
                if (th.ThreadState.ToString() != "AbortRequested")
                    th.Abort();
            }
		}

        //****************************************************************

        public string Sender
        {
            get
            {
                // The sender address comes from the notification service's registry section, not
                // this service's. The overloads without a from argument use it, and so does
                // Send(EMail) when from is empty.
                return (string)OmniaRegistry.Instance.GetKey("Omnia Notification Service", "SenderEmail");
            }
        }



        //****************************************************************
        public string SmtpServerAddress
        {
            get
            {
                return (string)OmniaRegistry.Instance.GetKey(ServiceName,"SmtpServerAddress");
            }
            set
            {
                OmniaRegistry.Instance.WriteKey(ServiceName, "SmtpServerAddress", value);
            }
        }
		//****************************************************************

		public string SmtpServerPort
		{
			get
			{                
				return (string)OmniaRegistry.Instance.GetKey(ServiceName, "SmtpServerPort");
			}
			set
			{                
				OmniaRegistry.Instance.WriteKey(ServiceName, "SmtpServerPort", value);
			}
		}
        
        //****************************************************************

        public string SmtpServerSSLPort
        {
            get
            {
                return (string)OmniaRegistry.Instance.GetKey(ServiceName, "SmtpServerSSLPort");
            }
            set
            {
                OmniaRegistry.Instance.WriteKey(ServiceName, "SmtpServerSSLPort", value);
            }
        }
		//****************************************************************

        public int SmtpServerUseSSLPort
        {
            get
            {
                // A missing value is written as 0 and then read back through this same getter, so
                // the first read on a fresh install returns 0 and creates the key.
                if (OmniaRegistry.Instance.GetKey(ServiceName, "SmtpServerUseSSLPort") != null)
                {
                    return (int)OmniaRegistry.Instance.GetKey(ServiceName, "SmtpServerUseSSLPort");
                }
                else
                {
                    SmtpServerUseSSLPort = 0;
                    return SmtpServerUseSSLPort;
                }
            }
            set
            {
                OmniaRegistry.Instance.WriteKey(ServiceName, "SmtpServerUseSSLPort", value);
            }
        }
        //****************************************************************

        public string SmtpServerUsername
        {
            get
            {
                return (string)OmniaRegistry.Instance.GetKey(ServiceName, "SmtpServerUsername");
            }
            set
            {
                OmniaRegistry.Instance.WriteKey(ServiceName, "SmtpServerUsername", value);
            }
        }
        //****************************************************************

        public string SmtpServerPassword
        {
            get
            {                
                // The registry holds the value the setter passed through Security.Crypt, and the
                // getter returns it through Security.Decrypt.
                return Security.Decrypt( (string)OmniaRegistry.Instance.GetKey( ServiceName, "SmtpServerPassword" ) );
            }
            set
            {
                OmniaRegistry.Instance.WriteKey( ServiceName, "SmtpServerPassword", Security.Crypt( value ) );
            }
        }
        //****************************************************************

        public int EmailQueueElementsInList
        {
            get
            {
                // The cast requires the stored value to be an int; StartService writes 29 before
                // the first use.
                return (int)OmniaRegistry.Instance.GetKey(ServiceName, "EmailQueueElementsInList");
            }
            set
            {
                OmniaRegistry.Instance.WriteKey(ServiceName, "EmailQueueElementsInList", value);
            }
        }
        
        //****************************************************************

        public void Send(string from, string to, string cc, string bcc, string subject, string body, string attachment, string attachmentname, string smtpaddr, string smtpport, string smtpuser, string smtppwd, bool usessl)
        {
            // Forwards to the full Send with no attachment bytes and no linked images, taking
            // server, port, credentials and SSL from the registry-backed properties. When
            // SmtpServerUseSSLPort is 1, the SSL port (e.g. 587) is used and SSL is enabled;
            // otherwise the plain port (e.g. 25) is used without SSL.
            Send(from, to, cc, bcc, subject, body, attachment, attachmentname,
                        SmtpServerAddress,
                            SmtpServerUseSSLPort == 1 ? SmtpServerSSLPort : SmtpServerPort,
                                SmtpServerUsername,
                                    SmtpServerPassword,
                                      SmtpServerUseSSLPort == 1,
                                        null, null
            );
        }
        //****************************************************************

        public void Send(string from, string to, string cc, string bcc, string subject, string body)
        {
            // Thirteen arguments resolve to the overload above, which forwards again to the full
            // Send. The attachment and its name are null, so the body goes through the HTML
            // skeleton branch.
            Send(from, to, cc, bcc, subject, body, null, null,
                    SmtpServerAddress, 
                            SmtpServerUseSSLPort == 1 ? SmtpServerSSLPort : SmtpServerPort,
                                SmtpServerUsername,
                                    SmtpServerPassword,
                                        SmtpServerUseSSLPort == 1
            );
        }
        //****************************************************************

        public void Send(string to, String subject, String body, String attachmentname, byte[] attachmentStream)
        {
            // Attaches the given bytes under attachmentname; the file path argument is null, so
            // the full Send takes the in-memory stream branch.
            Send(this.Sender, to, null, null, subject, body, null, attachmentname,
                    SmtpServerAddress,
                        SmtpServerUseSSLPort == 1 ? SmtpServerSSLPort : SmtpServerPort,
                            SmtpServerUsername,
                                SmtpServerPassword,
                                    SmtpServerUseSSLPort == 1,
                                        attachmentStream, null
                );
        }
        //****************************************************************

        public void Send(string to, String subject, String body, System.Collections.Generic.List<string> linkResources)
        {
            // A non-empty list of image files makes the full Send build a plain-text placeholder
            // plus an HTML view that references the images by file name; an empty or null list
            // falls through to the skeleton branch.
            Send(this.Sender, to, null, null, subject, body, null, null,
                        SmtpServerAddress,
                            SmtpServerUseSSLPort == 1 ? SmtpServerSSLPort : SmtpServerPort,
                                SmtpServerUsername,
                                    SmtpServerPassword,
                                        SmtpServerUseSSLPort == 1,
                                            null, linkResources
            );
        }

        //****************************************************************

        public void Send(String from, string to, string cc, string bcc, string subject, string body,
                            string attachment, string attachmentname,
                                string smtpaddr, string smtpport, string smtpuser, string smtppwd, bool usessl,
                                    byte[] attachmentStream, System.Collections.Generic.List<string> linkResources)
        {           
            // MailAddressCollection.Add throws on a null or empty string. The message is built
            // before any send is tried, so such errors reach the caller rather than the pickup
            // fallback.
            MailMessage msg = new MailMessage();            
            msg.To.Add(to);
            if (!string.IsNullOrEmpty(cc))
                msg.CC.Add(cc);
            if (!string.IsNullOrEmpty(bcc))
                msg.Bcc.Add(bcc);
            msg.From = new MailAddress(from);
            msg.Subject = subject;

            // Exactly one body layout is chosen, in this order: file attachment, attachment bytes,
            // linked images, and otherwise the HTML skeleton. Only the last marks the message as
            // HTML.
            if (attachment != null)
            {
                msg.Body = body;
                Attachment att = new Attachment(attachment);
                att.Name = attachmentname;
                msg.Attachments.Add(att);              
            }
            else if (attachmentStream != null)
            {
                // The MemoryStream wraps the caller's array; the attachment owns it, and disposing
                // the message releases it.
                System.IO.Stream stream = new System.IO.MemoryStream(attachmentStream);
                Attachment att = new Attachment(stream, attachmentname);
                att.Name = attachmentname;
                msg.Attachments.Add(att);
                // the text beside the attachment (Mono's SmtpClient refuses attachments with no body)
                msg.Body = body;
            }
            else if ((linkResources != null) && (linkResources.Count > 0))
	        {
                msg.BodyEncoding = System.Text.UTF8Encoding.UTF8;
                msg.SubjectEncoding = System.Text.UTF8Encoding.UTF8;
                // Clients that cannot show HTML get only this fixed line; the real content is in
                // the HTML view.
                AlternateView textView = AlternateView.CreateAlternateViewFromString("Please view as HTML-Mail.", System.Text.Encoding.UTF8, "text/plain");
                textView.TransferEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
                
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(body, System.Text.Encoding.UTF8, "text/html");
                foreach(String strImg in linkResources)
                {
                    String strImgName = System.IO.Path.GetFileName(strImg);
                    LinkedResource img = new LinkedResource(strImg, "image/png");
                    // ContentId is the file name, so the HTML body must reference each image as
                    // cid: plus that name, e.g. src='cid:chart.png' for a path ending in
                    // chart.png. Every image is declared image/png, whatever its extension.
                    img.ContentId = strImgName;
                    img.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
                    img.ContentType.Name = strImgName;
                    img.ContentLink = new Uri("cid:" + strImgName);
                    htmlView.LinkedResources.Add(img);
                }
                htmlView.TransferEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
                
                msg.AlternateViews.Add(textView);   
                msg.AlternateViews.Add(htmlView);
	        }
            else
            {
                //Embedded image in email body
                //see http://www.systemnetmail.com/faq/3.2.aspx
                String _html = this.GetEmailSkeleton(body);
                // The skeleton's logo tag points to cid:omnialogo, which matches the ContentId set
                // on the logo resource below.
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(_html, null, "text/html");                
                string strRootPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                // The logo is looked up in http/images under the entry assembly's directory.
                string strFileName = strRootPath + System.IO.Path.DirectorySeparatorChar.ToString() + @"http/images/omnialogo-email.png";
                LinkedResource img = new LinkedResource(strFileName, "image/png");
                img.ContentId = "omnialogo";                

                msg.IsBodyHtml = true;
                htmlView.LinkedResources.Add(img);
                msg.AlternateViews.Add(htmlView);
            }            
			// int.Parse throws on a non-numeric port string here, outside the try below, so the
			// caller receives that exception.
			System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(smtpaddr, int.Parse(smtpport));	
			if (usessl) 
				smtp.EnableSsl = true;

			if (SmtpServerUsername !="") 
			{
				smtp.Credentials = new System.Net.NetworkCredential(smtpuser, smtppwd);				
			}

            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;//avoid to write on c: drive
            try
            {
                smtp.Send(msg);
                Logger.Instance.Info("OmniaEmailService mail send, from: " + from + " to: " + to + " subject: " + subject);
                // The message is disposed only after a successful network send; on the failure
                // path it is kept, because the retry list holds it.
                msg.Dispose();
            }
            catch (Exception excMailNetwork)
            {
                //Try to send on pickup folder
                String strRootPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                // The fallback writes the message as a file into emailQueue under the entry
                // assembly's directory and creates the folder if needed. If this second Send also
                // throws, the exception reaches the caller and nothing is queued.
                String strPickupPath = strRootPath+System.IO.Path.DirectorySeparatorChar.ToString();

                if (System.IO.Directory.Exists(strPickupPath + "emailQueue/") == false)
                    System.IO.Directory.CreateDirectory(strPickupPath + "emailQueue/");

                smtp.PickupDirectoryLocation = strPickupPath + "emailQueue/";
                smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                smtp.Send(msg);

                //append element in queue of emailservice to retry send it 
                if (emailQueueList.Count > EmailQueueElementsInList)
                    emailQueueList.RemoveAt(0);
                // With the cap of 29 set by StartService, the oldest entry is dropped only when
                // the list already holds 30; at 30 entries one is removed and one added, so the
                // list stays at 30 at most.
                emailQueueList.Add(msg);

                String strInfo = "OmniaEmailService mail send to pickup folder, from: " + from + " to: " + to + " subject: " + subject;
                Logger.Instance.Info(strInfo);

                strInfo = "OmniaEmailService exception on sending mail, ex: " + excMailNetwork.Message;
                // Both the pickup write and the original network error are logged, the error last.
                Logger.Instance.Error(strInfo);
            }			
		}
        //****************************************************************

        public void Send( EMail em )
        {
            // The empty from is replaced on the caller's EMail object itself, which keeps the
            // configured sender afterwards.
            if (string.IsNullOrEmpty(em.from))
                em.from = Sender;
            // Like the six-argument overload, this resolves to the thirteen-argument one; a set
            // attachfilepath selects the file-attachment branch.
            Send(em.from, em.to, em.cc, em.bcc, em.subject, em.body,
                        em.attachfilepath, em.attachfilename, 
                            SmtpServerAddress,
                                SmtpServerUseSSLPort == 1 ? SmtpServerSSLPort : SmtpServerPort,
                                    SmtpServerUsername,
                                        SmtpServerPassword,
                                            SmtpServerUseSSLPort == 1 
                );
        }

        private string GetEmailSkeleton(string body)
        {
            // Returns a fixed head with inline styles and a right-aligned logo block whose image
            // source is cid:omnialogo, followed by the body appended as given, without escaping.
            return 
                    " <?xml version='1.0' encoding='UTF-8'?> " +
                    " <!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'> " +
                    " <html xmlns='http://www.w3.org/1999/xhtml'  xml:lang='en' lang='en'> " +
                    " <head> " +
                    "	<title>Omnia</title> " +
                    "	<style> " +
                    "	html,body{margin:0px;heigth:100%;font:10px verdana;"+
                    "	color: rgb(1, 52,102);}" +
                    "	td{font:10px verdana;}" +
                    "	.memotable " +
                    "	{ " +
                    "	} " +
                    "	.memotable .header " +
                    "	{ " +
                    "		background-color: #e1eeff; " +
                    "		font: normal 12px verdana; " +
                    "		height: 20px; " +
                    "		text-align: left; " +
                    "		padding-left: 6px; " +
                    "		background-color: #7897b8; " +
                    "		color: White; " +
                    "		font-style: italic; " +
                    "	} " +
                    "	.memotable .odd " +
                    "	{ " +
                    "		background-color: white; " +
                    "	} " +
                    "	.memotable td " +
                    "	{ " +
                    "		font: normal 12px verdana; " +
                    "		text-align: left; " +
                    "		padding-left: 6px; " +
                    "		height: 24px; " +
                    "	} " +
                    "	.memotablecolumn " +
                    "	{ " +
                    "		vertical-align: top; " +
                    "	} " +
                    "  " +
                    "	</style> " +
                    " </head> " +
                    "<div style='margin-bottom:10px;margin:10px;text-align:right'> " +
                    "					<img src='cid:omnialogo'/> " +
                    "				</div>" +
                    body +" " +
                    " </html> ";
        }
		//****************************************************************

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//****************************************************************

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// OmniaEmailService
			//			
			this.ServiceName = "Omnia Email Service";
		}
		#endregion

	}//class
}//Namespace
