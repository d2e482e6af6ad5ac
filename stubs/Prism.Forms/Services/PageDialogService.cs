// Stand-in for Prism.Services.IPageDialogService: alerts shown through the top page's
// DisplayAlert (the modal on top, else Application.MainPage).
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
    }

    public class PageDialogService : IPageDialogService
    {
        public Task DisplayAlertAsync(string title, string message, string cancelButton)
        {
            Task Show()
            {
                var page = Navigation.PageTree.TopRoot();
                return page == null ? Task.CompletedTask : page.DisplayAlert(title, message, cancelButton);
            }
            return Device.IsInvokeRequired ? Device.InvokeOnMainThreadAsync(Show) : Show();
        }
    }
}
