/*
 * Holds three helpers: an SMTP mail sender, the test settings kept in an INI file, and a table
 * turning result codes into text. EmailClass is built up in steps: CreateMail first, then
 * credentials and the message, then the optional parts, and Send last, which disposes both the
 * client and the message. CONFIG moves its fields to and from section WeltaNex through
 * UseTool.IniFile, writing numbers and flags with ToString and reading them back with Parse.
 * ERRORINFO keeps codes and texts in two parallel lists searched in order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.Net.Mail;

namespace WeltaNex
{
    public class EmailClass
    {
        /// <summary>
        /// Both objects are created by the Create methods and disposed by Send, so a second mail
        /// needs CreateMail and CreateMailMessage again.
        /// </summary>
        private SmtpClient client;
        private MailMessage message;

        public void CreateMail(string mailServer)
        {
            client = new SmtpClient(mailServer);
            // Only a host name is given, so the port is the one SmtpClient uses by default.
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            // The SMTP session is encrypted with STARTTLS before the login and the mail, so the
            // server must offer it.
            client.EnableSsl = true;
        }

        public void CreateCredentials(string smtpAccount, string smtpPassword)
        {
            // Needs CreateMail first, since it sets a property on client.
            client.Credentials = new NetworkCredential(smtpAccount, smtpPassword);
        }

        public void CreateMailMessage(string from, string to)
        {
            message = new MailMessage();
            // The sender always gets the same fixed display name. The to argument may hold one
            // address or a comma-separated list, as MailAddressCollection.Add accepts.
            message.From = new MailAddress(from, "寄件者名稱");
            message.To.Add(to);
        }
        public void AddCC(string cc)
        {
            // Like To, this takes one address or a comma-separated list and needs
            // CreateMailMessage first.
            message.CC.Add(cc);
        }

        public void MailSubject(string subject)
        {
            message.Subject = subject;
        }

        public void MailBody(string mailBody)
        {
            // The body is sent as HTML, so plain text with line breaks needs markup such as <br>
            // to keep them.
            message.IsBodyHtml = true;
            message.Body = mailBody;
        }

        public void AddAttachment(string at)
        {
            Attachment attachment = new Attachment(at);
            message.Attachments.Add(attachment);
        }

        public void Send()
        {
            // A failed send is written to the console and thrown on to the caller. The message, its
            // attachments and the client are released either way.
            try
            {
                client.Send(message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception is: " + ex.ToString());
                throw;
            }
            finally
            {
                message.Dispose();
                client.Dispose();
            }
        }
    }

    

    /// <summary>
    /// All keys live in section "WeltaNex". Test settings are saved by SaveConfigFile and alarm
    /// settings by SaveAlarmToConfig; LoadConfigFile reads both.
    /// </summary>
    public class CONFIG
    {
        public int iTestMode;
        public string sTestModeList;
        public int iLoop;
        public int iPowerPin;
        /// <summary>
        /// Kept as strings, so they are copied as text in both directions and no number format is
        /// checked here.
        /// </summary>
        public string sStartLBA, sEndLBA, sLBAStep;
        public int iTestTime;

        public int iPowerOffMode;
        public int iPowerOffTime;


        /// <summary>
        /// Flags are saved as True or False by ToString and read back with bool.Parse, which
        /// accepts either in any letter case.
        /// </summary>
        public bool bExecuteLLF;
        public bool bPowerCycle;
        public bool bRandomSize;
        public int iFormatData;

        public bool bAutoPicture;
        public int iDriveList;
        /// <summary>
        /// Alarm settings start here; they are written by SaveAlarmToConfig, not by SaveConfigFile.
        /// </summary>
        public bool chkMessageWarning;
        public bool chkEmail;
        public string txtMailAccount;
        public string txtDomainName;

        public string txtUserName;
        public string txtPassword;
        public bool chkTemperture;
        public int TempertureMin;
        public int TempertureMax;

        public bool chkHealthLessThan;
        public int txtHealthLessThan;
        public bool chkWearLevelingini;
        public bool chkWriteCountini;
        /// <summary>
        /// Parsed as ulong, so the INI value must be a non-negative whole number.
        /// </summary>
        public ulong txtWearLevelingini;
        public ulong txtWriteCountini;

        /// <summary>
        /// An empty value leaves its field as it was. A non-empty value that does not parse throws
        /// FormatException and stops the load.
        /// </summary>
        public void LoadConfigFile(string sFile)
        {
            string stemp;
            UseTool.IniFile ini = new UseTool.IniFile(sFile);
            // Keys are read in declaration order, so when one value is malformed, every field
            // before it is already updated and every field after it keeps its old value.
            stemp = ini.ReadValue("WeltaNex", "Test Mode");
            if (stemp != "") iTestMode = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Test Mode List");
            if (stemp != "") sTestModeList = stemp;
            stemp = ini.ReadValue("WeltaNex", "Test Loop");
            if (stemp != "") iLoop = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Power On/Off Pin");
            if (stemp != "") iPowerPin = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Start LBA");
            if (stemp != "") sStartLBA = stemp;
            stemp = ini.ReadValue("WeltaNex", "End LBA");
            if (stemp != "") sEndLBA = stemp;
            stemp = ini.ReadValue("WeltaNex", "LBA Step");
            if (stemp != "") sLBAStep = stemp;
            stemp = ini.ReadValue("WeltaNex", "Test Time");
            if (stemp != "") iTestTime = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Power Off Mode");
            if (stemp != "") iPowerOffMode = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Power Off Time");
            if (stemp != "") iPowerOffTime = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Auto Low Level Format");
            if (stemp != "") bExecuteLLF = bool.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Power Cycle");
            if (stemp != "") bPowerCycle = bool.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Random Size");
            if (stemp != "") bRandomSize = bool.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Format Data");
            if (stemp != "") iFormatData = int.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Auto Picture");
            if (stemp != "") bAutoPicture = bool.Parse(stemp);
            stemp = ini.ReadValue("WeltaNex", "Drive List");
            if (stemp != "") iDriveList = int.Parse(stemp);

             stemp = ini.ReadValue("WeltaNex", "Message Warning");
             if (stemp != "") chkMessageWarning = bool.Parse(stemp);

             stemp = ini.ReadValue("WeltaNex", "Email");
             if (stemp != "") chkEmail = bool.Parse(stemp);

             stemp = ini.ReadValue("WeltaNex", "Mail account");
             if (stemp != "") txtMailAccount = stemp;

             stemp = ini.ReadValue("WeltaNex", "Domain Name");
             if (stemp != "") txtDomainName = stemp;

            stemp = ini.ReadValue("WeltaNex", "User Name");
            if (stemp != "") txtUserName = stemp;

            stemp = ini.ReadValue("WeltaNex", "Password");
            if (stemp != "") txtPassword = stemp;

            stemp = ini.ReadValue("WeltaNex", "Temperture");
            if (stemp != "") chkTemperture = bool.Parse(stemp);
            
            stemp = ini.ReadValue("WeltaNex", "TempertureMin");
            if (stemp != "") TempertureMin = int.Parse(stemp);
           
            stemp = ini.ReadValue("WeltaNex", "TempertureMax");
            if (stemp != "") TempertureMax = int.Parse(stemp);

            stemp = ini.ReadValue("WeltaNex", "chkHealth Less Than");
            if (stemp != "") chkHealthLessThan = bool.Parse(stemp);

            stemp = ini.ReadValue("WeltaNex", "txtHealth Less Than");
            if (stemp != "") txtHealthLessThan = int.Parse(stemp);

            stemp = ini.ReadValue("WeltaNex", "WearLeveling Check");
            if (stemp != "") chkWearLevelingini = bool.Parse(stemp);

            stemp = ini.ReadValue("WeltaNex", "WearLeveling Count");
            if (stemp != "") txtWearLevelingini = ulong.Parse(stemp);

            stemp = ini.ReadValue("WeltaNex", "Flash Write Check");
            if (stemp != "") chkWriteCountini = bool.Parse(stemp);

            stemp = ini.ReadValue("WeltaNex", "Flash Write Count");
            if (stemp != "") txtWriteCountini = ulong.Parse(stemp);
        }

        public void SaveConfigFile(string sFile)
        {
            UseTool.IniFile ini = new UseTool.IniFile(sFile);
            ini.WriteValue("WeltaNex", "Test Mode", iTestMode.ToString());
            ini.WriteValue("WeltaNex", "Test Mode List", sTestModeList);
            ini.WriteValue("WeltaNex", "Test Loop", iLoop.ToString());
            ini.WriteValue("WeltaNex", "Power On/Off Pin", iPowerPin.ToString());
            ini.WriteValue("WeltaNex", "Start LBA", sStartLBA);
            ini.WriteValue("WeltaNex", "End LBA", sEndLBA);
            ini.WriteValue("WeltaNex", "LBA Step", sLBAStep);
            ini.WriteValue("WeltaNex", "Test Time", iTestTime.ToString());
            ini.WriteValue("WeltaNex", "Power Off Mode", iPowerOffMode.ToString());
            ini.WriteValue("WeltaNex", "Power Off Time", iPowerOffTime.ToString());
            ini.WriteValue("WeltaNex", "Auto Low Level Format", bExecuteLLF.ToString());
            ini.WriteValue("WeltaNex", "Power Cycle", bPowerCycle.ToString());
            ini.WriteValue("WeltaNex", "Random Size", bRandomSize.ToString());
            ini.WriteValue("WeltaNex", "Format Data", iFormatData.ToString());
            ini.WriteValue("WeltaNex", "Auto Picture", bAutoPicture.ToString());
            ini.WriteValue("WeltaNex", "Drive List", iDriveList.ToString());
        }

      
        /// <summary>
        /// Calls ToString on the four string fields, so txtMailAccount, txtDomainName, txtUserName
        /// and txtPassword must be non-null. Otherwise a NullReferenceException stops the save
        /// before the later keys are written.
        /// </summary>
        public void SaveAlarmToConfig(string sFile)
        {
            UseTool.IniFile ini = new UseTool.IniFile(sFile);

            ini.WriteValue("WeltaNex", "Message Warning", chkMessageWarning.ToString());
            ini.WriteValue("WeltaNex", "Email", chkEmail.ToString());
            ini.WriteValue("WeltaNex", "Mail account", txtMailAccount.ToString());
            ini.WriteValue("WeltaNex", "Domain Name", txtDomainName.ToString());
            ini.WriteValue("WeltaNex", "User Name", txtUserName.ToString());
            ini.WriteValue("WeltaNex", "Password", txtPassword.ToString());
            ini.WriteValue("WeltaNex", "Temperture", chkTemperture.ToString());
             ini.WriteValue("WeltaNex", "TempertureMin", TempertureMin.ToString());
            ini.WriteValue("WeltaNex", "TempertureMax", TempertureMax.ToString());
            ini.WriteValue("WeltaNex", "chkHealth Less Than", chkHealthLessThan.ToString());
            ini.WriteValue("WeltaNex", "txtHealth Less Than", txtHealthLessThan.ToString());
            ini.WriteValue("WeltaNex", "WearLeveling Check", chkWearLevelingini.ToString());
            ini.WriteValue("WeltaNex", "WearLeveling Count", txtWearLevelingini.ToString());
            ini.WriteValue("WeltaNex", "Flash Write Check", chkWriteCountini.ToString());
            ini.WriteValue("WeltaNex", "Flash Write Count", txtWriteCountini.ToString());
        }
    }

    class ERRORINFO
    {
        /// <summary>
        /// Parallel lists: index i of CodeList pairs with index i of InfoList, and AddItem keeps
        /// them the same length.
        /// </summary>
        List<int> CodeList = new List<int>();
        List<string> InfoList = new List<string>();
        public ERRORINFO()
        {
            // Result codes: negative values for failures, 0 for NG and 1 for PASS.
            AddItem(-4, "Compare LBA Fail");
            AddItem(-3, "Read LBA Fail");
            AddItem(-2, "Write LBA Fail");
            AddItem(-1, "Can not Read or Write");
            AddItem(0, "NG");
            AddItem(1, "PASS");
        }

        void AddItem(int nCode, string sInfo)
        {
            CodeList.Add(nCode);
            InfoList.Add(sInfo);
        }

        /// <summary>
        /// Linear search returning the first match; for example, -2 gives Write LBA Fail.
        /// </summary>
        public string GetInfo(int nCode)
        {
            string sRet = "";
            bool bFind = false;
            for (int i = 0; i < CodeList.Count; i++)
            {
                if (nCode == CodeList[i])
                {
                    sRet = InfoList[i];
                    bFind = true;
                    break;
                }
            }
            // Any code outside -4 to 1, such as 7, returns Invalid Error rather than an empty
            // string.
            if (!bFind) sRet = "Invalid Error";
            return sRet;
        }
    }
}
