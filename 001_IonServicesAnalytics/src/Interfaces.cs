using Ion.Framework.CoreEx;
using Ion.Framework.Service;
using Ion.Framework;
using Ion.Services.Analytics.Common;

namespace Ion.Services.Analytics
{
    /// <summary>
    /// Analytic Interfaces.
    /// </summary>
    public class Interfaces
    {
    }
}
