/*
 * Reads embedded resources from the LantaVia assembly, either as raw bytes or as UTF-8 text.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace LantaVia
{
    public static class Reader
    {
        	public static byte[] LoadFromResource(string resourceImage)
            {
                // The assembly is found by its full display name. The argument must be the full
                // manifest resource name; a name that matches nothing gives a null stream, and
                // CopyTo then throws.
                Assembly assembly = Assembly.Load(new AssemblyName("LantaVia, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
                byte[] imageData = null;
                using (Stream stream = assembly.GetManifestResourceStream(resourceImage))
                using (MemoryStream memStream = new MemoryStream())
                {
                    stream.CopyTo(memStream);
                    imageData = memStream.ToArray();
                }

                return imageData;
            }
       
               public static string LoadFromResourceAsString(string resourceImage)
               {
                   byte[] resourceFile= LoadFromResource(resourceImage);
                   string resourceData = Encoding.UTF8.GetString(resourceFile, 0, resourceFile.Length);
                   return resourceData;
               }
        
    }
}
