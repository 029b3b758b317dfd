using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LantaVia.Models;

namespace LantaVia.Views
{
}
