/*
 * Device registration record with a Guid id, integer uuid and platformid, and a string deviceid.
 */
using System;
using Microsoft.WindowsAzure.MobileServices;
 
namespace LantaVia
{
    public class Registration
    {
        public Registration()
        {

        }

        public Guid id { get; set; }
        public int uuid { get; set; }
        public int platformid { get; set; }
        public string deviceid { get; set; }
    }
}
