// Stand-in for Xam.Plugin.Media: the camera takes a copy of the blank placeholder picture kept beside this file.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public class CrossMedia
    {
        public static CrossMedia Current { get; } = new CrossMedia();

        /// <summary>
        /// This never returns null, unlike the plugin, which gives null when the user cancels the
        /// camera.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var folder = Path.Combine(Path.GetTempPath(), "MobileTMS", options.Directory ?? "");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, options.Name ?? Guid.NewGuid() + ".jpg");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "placeholder.jpg"), path, true);
            Console.WriteLine("[camera] " + path);
            return Task.FromResult(new MediaFile(path));
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class MediaFile
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);
    }
}
