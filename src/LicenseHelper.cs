/*
 * Checks a license by reading the first processor's ID through WMI, sending it to a web endpoint
 * and reading a success flag and an expiry date from the JSON reply. The expiry is compared with
 * the time from a web server's Date header, or with the local clock if that request throws. Any
 * other failure, such as a network or parse error, returns false with a message.
 */
using System;
using System.Management;

public class LicenseHelper
{
    public bool CheckLicense(out string message, out DateTime expireDate)
    {
        message = "";
        expireDate = DateTime.MinValue;

        try
        {
            string cpu = GetCpuId();

            string url = "https://license.example/API/Lisence_NoiSoi.php?IDCPU=" + cpu;

            using (var client = new System.Net.Http.HttpClient())
            {
                // Result blocks until the reply arrives, and a failed request throws into the
                // outer catch.
                string json = client.GetStringAsync(url).Result;

                dynamic data = Newtonsoft.Json.JsonConvert.DeserializeObject(json);

                // A missing or non-true success field also counts as unregistered.
                if (data.success != true)
                {
                    message = "Máy chưa đăng ký!";
                    return false;
                }

                // 👉 Lấy hạn
                expireDate = DateTime.Parse((string)data.expire);

                // 👉 Lấy giờ internet
                DateTime now;
                try
                {
                    now = GetInternetTime();
                }
                catch
                {
                    now = DateTime.Now; // fallback nếu offline
                }

                // 👉 So sánh hạn
                if (now > expireDate)
                {
                    message = "Phần mềm đã hết hạn!";
                    return false;
                }

                return true;
            }
        }
        catch
        {
            message = "Không kiểm tra được license!";
            return false;
        }
    }
    public DateTime GetInternetTime()
    {
        System.Net.HttpWebRequest request =
            (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.google.com");

        // HEAD asks for headers only, which is enough to read the server's Date header.
        request.Method = "HEAD";

        using (System.Net.HttpWebResponse response =
            (System.Net.HttpWebResponse)request.GetResponse())
        {
            string date = response.Headers["date"];
            DateTime serverTime = DateTime.Parse(date);
            return serverTime.ToLocalTime();
        }
    }

    private string TaoKey(string cpu)
    {
        // Base64 of the UTF-8 bytes of the CPU ID.
        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(cpu));
    }

    private string GetCpuId()
    {
        string cpu = "";

        ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");

        // Only the first processor is used; with none, cpu stays empty.
        foreach (ManagementObject obj in searcher.Get())
        {
            cpu = obj["ProcessorId"].ToString();
            break;
        }

        return cpu;
    }
}
