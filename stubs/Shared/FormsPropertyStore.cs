// Shared by the Android and iOS stand-ins of Xamarin.Forms' platforms (compiled into each): the app's private folder
// as Xamarin.Forms' isolated storage, and Application.Properties kept in it the way those platforms keep them, a
// binary-XML DataContract dictionary in PropertyStore.forms, written to a temporary file and moved into place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.StandIn
{
    /// <summary>A folder of the device's data folder as the app's isolated storage.</summary>
    sealed class FolderStorage : IIsolatedStorageFile
    {
        readonly Func<string> root;

        /// <summary>
        /// Each path is joined to whatever folder root returns at the moment of the call, so this
        /// storage is a plain directory on disk; Xamarin.Forms' own platforms wrap a
        /// System.IO.IsolatedStorage store for the application instead.
        /// </summary>
        public FolderStorage(Func<string> root) => this.root = root;

        string Full(string path) => Path.Combine(root(), path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
            => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    /// <summary>Application.Properties in PropertyStore.forms of a folder.</summary>
    static class PropertyStore
    {
        const string PropertyStoreFile = "PropertyStore.forms";
        static int pendingWrites;

        /// <summary>Property writes not finished yet.</summary>
        public static int PendingWrites => Volatile.Read(ref pendingWrites);

        public static Task<IDictionary<string, object>> ReadAsync(string folder)
        {
            return Task.Run(() => {
                var path = Path.Combine(folder, PropertyStoreFile);
                if (!File.Exists(path))
                    return null;
                using (var stream = File.OpenRead(path)) {
                    if (stream.Length == 0)
                        return null;
                    using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max)) {
                        try {
                            var dcs = new DataContractSerializer(typeof(Dictionary<string, object>));
                            return (IDictionary<string, object>)dcs.ReadObject(reader);
                        } catch (Exception e) {
                            Log.Warning("Xamarin.Forms PropertyStore", $"Exception while reading Application properties: {e}");
                            return null;
                        }
                    }
                }
            });
        }

        public static Task WriteAsync(string folder, IDictionary<string, object> properties)
        {
            properties = new Dictionary<string, object>(properties);
            var path = Path.Combine(folder, PropertyStoreFile);
            if (properties.Count == 0 && !File.Exists(path))
                return Task.CompletedTask;
            Interlocked.Increment(ref pendingWrites);
            return Task.Run(() => {
                try {
                    var tmp = path + ".tmp";
                    using (var stream = new FileStream(tmp, FileMode.Create, FileAccess.Write))
                    using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream)) {
                        var dcs = new DataContractSerializer(typeof(Dictionary<string, object>));
                        dcs.WriteObject(writer, properties);
                        writer.Flush();
                    }
                    File.Move(tmp, path, true);
                } catch (Exception e) {
                    Log.Warning("Xamarin.Forms PropertyStore", $"Exception while writing Application properties: {e}");
                } finally {
                    Interlocked.Decrement(ref pendingWrites);
                }
            });
        }
    }
}
