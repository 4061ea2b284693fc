using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

/// <summary>
/// 登录验证码：生成4位数字，存入Session "checkcode"，并画成图片输出
/// </summary>
public partial class checkcode : System.Web.UI.Page
{
    public void Page_Load(object sender, EventArgs e)
    {
        Random random = new Random();
        // The upper bound of Next is exclusive, so the code always has four digits, from 1000 to
        // 9999.
        string code = random.Next(1000, 10000).ToString();
        Session["checkcode"] = code;

        using (Bitmap image = new Bitmap(60, 22))
        using (Graphics g = Graphics.FromImage(image))
        using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
        using (MemoryStream ms = new MemoryStream())
        {
            g.Clear(Color.White);
            for (int i = 0; i < 10; i++)
                g.DrawLine(Pens.Silver, random.Next(60), random.Next(22), random.Next(60), random.Next(22));
            g.DrawString(code, font, Brushes.DarkBlue, 4, 2);
            image.Save(ms, ImageFormat.Gif);
            // Any page output already buffered is dropped, so the response holds only the GIF
            // bytes.
            Response.ClearContent();
            Response.ContentType = "image/gif";
            Response.BinaryWrite(ms.ToArray());
        }
    }
}
