/*
 * Window controls: close the app synchronously, or minimize it asynchronously.
 */
using System.Threading.Tasks;

namespace NordeZa.Services.TitleBar
{
    public interface ITitleBarService
    {
        void CloseApp();
        Task MinimizeApp();
    }
}
