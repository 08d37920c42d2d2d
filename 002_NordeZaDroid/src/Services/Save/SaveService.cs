/*
 * Saves a memory stream as a file on Android: it requests write permission when missing, picks a
 * base folder, creates a fixed subfolder there, replaces any same-named file and writes the
 * stream's whole contents. Only SaveAndView is implemented; the three explicit interface members
 * throw NotSupportedException.
 */
using Android.Content;
using Android.OS;
using Java.IO;
using NordeZa.Services.Save;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using AndroidX.Core.Content;
using Android;
using AndroidX.Core.App;
using Android.Content.PM;
using Application = Android.App.Application;
using Uri = Android.Net.Uri;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.Save.SaveService))]

namespace NordeZa.Droid.Services.Save
{
    public class SaveService : ISaveService
    {
        public async Task SaveAndView(string fileName, String contentType, MemoryStream stream)
        {
            string exception = string.Empty, folder = null;
            if (ContextCompat.CheckSelfPermission(Forms.Context, Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                // RequestPermissions returns at once and the answer arrives later in the
                // activity's callback, where request code 1 identifies it.
                ActivityCompat.RequestPermissions((Android.App.Activity)Forms.Context, new String[] { Manifest.Permission.WriteExternalStorage }, 1);
            }
            // Emulated external storage uses the app-specific Downloads directory; otherwise the
            // .NET MyDocuments folder is used.
            if (Android.OS.Environment.IsExternalStorageEmulated)
            {
                folder = Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
            }
            else
            {
                folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            }
            Java.IO.File saveFolder = new Java.IO.File(folder + "/" + "Syncfusion");
            // Mkdir's result is not checked, so an existing folder is simply reused.
            saveFolder.Mkdir();
            Java.IO.File file = new Java.IO.File(saveFolder, fileName);
            if (file.Exists())
                file.Delete();
            Java.IO.FileOutputStream outs = null;
            try
            {
                // ToArray copies the whole stream regardless of its current Position.
                outs = new Java.IO.FileOutputStream(file);
                outs.Write(stream.ToArray());

                outs.Flush();
            }
            catch (Exception e)
            {
                // The failure reaches the caller, as no file was saved.
                exception = e.ToString();
                throw;
            }
            finally
            {
                // Closing in finally releases the file on success and failure; outs is still null
                // when the file could not be opened.
                outs?.Close();
            }
        }

        Task<string> ISaveService.SeleccionarRuta(string filename, string contentType)
        {
            throw new NotSupportedException();
        }

        Task ISaveService.ViewFile(string fileName)
        {
            throw new NotSupportedException();
        }

        Task ISaveService.ViewFolder(string folderName)
        {
            throw new NotSupportedException();
        }
    }
}
