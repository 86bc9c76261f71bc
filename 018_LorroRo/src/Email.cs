/*
 * Sends one HTML email through an SMTP server, logging in with the sender address and password,
 * and reports an SMTP failure as text instead of throwing.
 */
using System.Net;
using System.Net.Mail;

public class Email
{
    public Email()
    {

    }

    static public string send(string from, string pwd, string to, string subject, string body, string smtp, int port, bool ssl, string attachedFileName)
    {
        string s = "";

        MailMessage msg = new MailMessage(from, to);
        msg.Subject = subject;
        msg.Body = body;
        msg.IsBodyHtml = true;
        if (attachedFileName != null && attachedFileName != "")
        {
            msg.Attachments.Add(new Attachment(attachedFileName));
        }

        SmtpClient smtpClient = new SmtpClient(smtp, port);

        NetworkCredential nc = new NetworkCredential();
        nc.UserName = from;
        nc.Password = pwd;
        smtpClient.Credentials = nc;

        smtpClient.EnableSsl = ssl;

        try
        {
            smtpClient.Send(msg);
        }
        catch (SmtpException ex)
        {
            s = ex.Message;
        }
        finally
        {
            msg.Dispose();
        }
        // Empty on success, otherwise the SmtpException message; other exception types still
        // propagate to the caller.
        return s;
    }
}
