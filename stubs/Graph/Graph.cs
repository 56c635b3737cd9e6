// Stand-in for Microsoft.Graph v4's request builders (4.54.0 does not restore here): the signed-in user's OneDrive
// is the folder onedrive/ of the web stand-in's folder, and the download and thumbnail URLs of its files point at
// the web stand-in, which serves that folder. A request needs the bearer token its authentication provider gives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Graph
{
    public class Entity
    {
        public string Id { get; set; }

        public IDictionary<string, object> AdditionalData { get; set; }
    }

    public class BaseItem : Entity
    {
        public string Name { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }
    }

    public class Drive : BaseItem
    {
        public Quota Quota { get; set; }
    }

    public class DriveItem : BaseItem
    {
        public Folder Folder { get; set; }

        public long? Size { get; set; }
    }

    public class Folder
    {
        public int? ChildCount { get; set; }
    }

    public class Quota
    {
        public long? Total { get; set; }

        public long? Remaining { get; set; }
    }

    public class ItemReference
    {
        public string DriveId { get; set; }

        public string Id { get; set; }
    }

    public class Permission : Entity
    {
        public SharingLink Link { get; set; }
    }

    public class SharingLink
    {
        public string WebUrl { get; set; }
    }

    public class Thumbnail
    {
        public string Url { get; set; }
    }

    public class ThumbnailSet : Entity
    {
        public Thumbnail Small { get; set; }

        public Thumbnail Medium { get; set; }
    }

    public class DriveItemUploadableProperties
    {
        public string ODataType { get; set; }

        public IDictionary<string, object> AdditionalData { get; set; }
    }

    public interface IUploadSession
    {
    }

    public class UploadSession : IUploadSession
    {
        public string UploadUrl { get; set; }

        internal string Path { get; set; }

        internal bool FailIfExists { get; set; }
    }

    public class Error
    {
        public string Code { get; set; }
    }

    public class ServiceException : Exception
    {
        public ServiceException(Error error, HttpStatusCode statusCode) : base(error.Code)
        {
            Error = error;
            StatusCode = statusCode;
        }

        public Error Error { get; }

        public HttpStatusCode StatusCode { get; set; }
    }

    public class Option { }

    public interface IHttpProvider { }

    public interface IAuthenticationProvider
    {
        Task AuthenticateRequestAsync(HttpRequestMessage request);
    }

    public delegate Task AuthenticateRequestAsyncDelegate(HttpRequestMessage request);

    public class DelegateAuthenticationProvider : IAuthenticationProvider
    {
        private readonly AuthenticateRequestAsyncDelegate authenticate;

        public DelegateAuthenticationProvider(AuthenticateRequestAsyncDelegate authenticateRequestAsyncDelegate) { authenticate = authenticateRequestAsyncDelegate; }

        public Task AuthenticateRequestAsync(HttpRequestMessage request) => authenticate(request);
    }

    public interface ICollectionPage<T> : IList<T>
    {
        IList<T> CurrentPage { get; }
    }

    public interface IDriveItemChildrenCollectionPage : ICollectionPage<DriveItem> { }

    public interface IDriveItemThumbnailsCollectionPage : ICollectionPage<ThumbnailSet> { }

    internal sealed class ChildrenPage : List<DriveItem>, IDriveItemChildrenCollectionPage
    {
        public ChildrenPage(IEnumerable<DriveItem> items) : base(items) { }

        public IList<DriveItem> CurrentPage => this;
    }

    internal sealed class ThumbnailsPage : List<ThumbnailSet>, IDriveItemThumbnailsCollectionPage
    {
        public ThumbnailsPage(IEnumerable<ThumbnailSet> items) : base(items) { }

        public IList<ThumbnailSet> CurrentPage => this;
    }

    /// <summary>The drive: a folder, its items named by their paths under it.</summary>
    internal sealed class DriveStore
    {
        public const long Capacity = 5L * 1024 * 1024 * 1024;
        private readonly IAuthenticationProvider auth;

        public DriveStore(IAuthenticationProvider auth) { this.auth = auth; }

        public static string Root
        {
            get
            {
                var web = Stand.In.Web.WebServer.Current ?? throw new ServiceException(new Error { Code = "serviceNotAvailable" }, HttpStatusCode.ServiceUnavailable);
                string root = System.IO.Path.Combine(web.Folder, "onedrive");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        /// <summary>Every request carries the user's token, or the service refuses it.</summary>
        public async Task Authorize()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "https://graph.microsoft.com/v1.0/me/drive");
            await auth.AuthenticateRequestAsync(request);
            if (string.IsNullOrEmpty(request.Headers.Authorization?.Parameter))
            {
                throw new ServiceException(new Error { Code = "InvalidAuthenticationToken" }, HttpStatusCode.Unauthorized);
            }
        }

        public static string FullPath(string path) => System.IO.Path.Combine(Root, (path ?? string.Empty).Trim('/'));

        public static string PathOfId(string id) => id == "root" ? string.Empty : Uri.UnescapeDataString(id);

        public static ServiceException NotFound() => new ServiceException(new Error { Code = "itemNotFound" }, HttpStatusCode.NotFound);

        public static ServiceException NameExists() => new ServiceException(new Error { Code = "nameAlreadyExists" }, HttpStatusCode.Conflict);

        public static DriveItem Item(string path)
        {
            string full = FullPath(path);
            string relative = (path ?? string.Empty).Trim('/');
            string id = relative.Length == 0 ? "root" : Uri.EscapeDataString(relative);
            string web = Stand.In.Web.WebServer.Current.BaseUrl + "/onedrive/" + string.Join("/", relative.Split('/').Select(Uri.EscapeDataString));
            if (Directory.Exists(full))
            {
                return new DriveItem
                {
                    Id = id,
                    Name = relative.Length == 0 ? "root" : System.IO.Path.GetFileName(full),
                    Folder = new Folder { ChildCount = Directory.EnumerateFileSystemEntries(full).Count() },
                    Size = Directory.EnumerateFiles(full, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length),
                    LastModifiedDateTime = Directory.GetLastWriteTimeUtc(full),
                    AdditionalData = new Dictionary<string, object>(),
                };
            }
            if (File.Exists(full))
            {
                return new DriveItem
                {
                    Id = id,
                    Name = System.IO.Path.GetFileName(full),
                    Size = new FileInfo(full).Length,
                    LastModifiedDateTime = File.GetLastWriteTimeUtc(full),
                    AdditionalData = new Dictionary<string, object> { ["@microsoft.graph.downloadUrl"] = web },
                };
            }
            throw NotFound();
        }
    }

    public class GraphServiceClient
    {
        public GraphServiceClient(string baseUrl, IAuthenticationProvider authenticationProvider, IHttpProvider httpProvider = null)
        {
            Me = new UserRequestBuilder(new DriveStore(authenticationProvider));
        }

        public virtual IUserRequestBuilder Me { get; }
    }

    public interface IUserRequestBuilder
    {
        IDriveRequestBuilder Drive { get; }
    }

    public interface IDriveRequestBuilder
    {
        IDriveItemRequestBuilder Root { get; }

        IDriveRequest Request();
    }

    public interface IDriveRequest
    {
        Task<Drive> GetAsync(CancellationToken cancellationToken = default);
    }

    public interface IDriveItemRequestBuilder
    {
        IDriveItemChildrenCollectionRequestBuilder Children { get; }

        IDriveItemThumbnailsCollectionRequestBuilder Thumbnails { get; }

        IDriveItemRequestBuilder ItemWithPath(string path);

        IDriveItemRequest Request();

        IDriveItemCopyRequestBuilder Copy(string name = null, ItemReference driveItemDestination = null);

        IDriveItemCreateLinkRequestBuilder CreateLink(string type, string scope = null, DateTimeOffset? expirationDateTime = null, string password = null, string message = null, bool? retainInheritedPermissions = null);

        IDriveItemCreateUploadSessionRequestBuilder CreateUploadSession(DriveItemUploadableProperties item = null);
    }

    public interface IDriveItemRequest
    {
        Task<DriveItem> GetAsync(CancellationToken cancellationToken = default);

        Task DeleteAsync(CancellationToken cancellationToken = default);

        Task<DriveItem> UpdateAsync(DriveItem driveItemToUpdate, CancellationToken cancellationToken = default);
    }

    public interface IDriveItemChildrenCollectionRequestBuilder
    {
        IDriveItemChildrenCollectionRequest Request();
    }

    public interface IDriveItemChildrenCollectionRequest
    {
        Task<IDriveItemChildrenCollectionPage> GetAsync(CancellationToken cancellationToken = default);

        Task<DriveItem> AddAsync(DriveItem driveItem, CancellationToken cancellationToken = default);
    }

    public interface IDriveItemThumbnailsCollectionRequestBuilder
    {
        IDriveItemThumbnailsCollectionRequest Request();
    }

    public interface IDriveItemThumbnailsCollectionRequest
    {
        Task<IDriveItemThumbnailsCollectionPage> GetAsync(CancellationToken cancellationToken = default);
    }

    public interface IDriveItemCopyRequestBuilder
    {
        IDriveItemCopyRequest Request(IEnumerable<Option> options);
    }

    public interface IDriveItemCopyRequest
    {
        Task<DriveItem> PostAsync(CancellationToken cancellationToken = default);
    }

    public interface IDriveItemCreateLinkRequestBuilder
    {
        IDriveItemCreateLinkRequest Request(IEnumerable<Option> options);
    }

    public interface IDriveItemCreateLinkRequest
    {
        Task<Permission> PostAsync(CancellationToken cancellationToken = default);
    }

    public interface IDriveItemCreateUploadSessionRequestBuilder
    {
        IDriveItemCreateUploadSessionRequest Request(IEnumerable<Option> options);
    }

    public interface IDriveItemCreateUploadSessionRequest
    {
        Task<UploadSession> PostAsync(CancellationToken cancellationToken = default);
    }

    internal sealed class UserRequestBuilder : IUserRequestBuilder, IDriveRequestBuilder, IDriveRequest
    {
        private readonly DriveStore store;

        public UserRequestBuilder(DriveStore store) { this.store = store; }

        public IDriveRequestBuilder Drive => this;

        public IDriveItemRequestBuilder Root => new ItemRequestBuilder(store, string.Empty);

        public IDriveRequest Request() => this;

        public async Task<Drive> GetAsync(CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            long used = Directory.EnumerateFiles(DriveStore.Root, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
            return new Drive { Id = "drive", Name = "OneDrive", Quota = new Quota { Total = DriveStore.Capacity, Remaining = DriveStore.Capacity - used } };
        }
    }

    /// <summary>One item of the drive by its path; its requests act on the folder.</summary>
    internal sealed class ItemRequestBuilder : IDriveItemRequestBuilder, IDriveItemRequest, IDriveItemChildrenCollectionRequestBuilder, IDriveItemChildrenCollectionRequest,
        IDriveItemThumbnailsCollectionRequestBuilder, IDriveItemThumbnailsCollectionRequest
    {
        private readonly DriveStore store;
        private readonly string path;

        public ItemRequestBuilder(DriveStore store, string path)
        {
            this.store = store;
            this.path = path.Trim('/');
        }

        public IDriveItemRequestBuilder ItemWithPath(string itemPath) => new ItemRequestBuilder(store, path.Length == 0 ? itemPath : path + "/" + itemPath.Trim('/'));

        public IDriveItemChildrenCollectionRequestBuilder Children => this;

        public IDriveItemThumbnailsCollectionRequestBuilder Thumbnails => this;

        IDriveItemRequest IDriveItemRequestBuilder.Request() => this;

        IDriveItemChildrenCollectionRequest IDriveItemChildrenCollectionRequestBuilder.Request() => this;

        IDriveItemThumbnailsCollectionRequest IDriveItemThumbnailsCollectionRequestBuilder.Request() => this;

        public async Task<DriveItem> GetAsync(CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            return DriveStore.Item(path);
        }

        public async Task DeleteAsync(CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            string full = DriveStore.FullPath(path);
            if (Directory.Exists(full))
            {
                Directory.Delete(full, true);
            }
            else if (File.Exists(full))
            {
                File.Delete(full);
            }
            else
            {
                throw DriveStore.NotFound();
            }
        }

        public async Task<DriveItem> UpdateAsync(DriveItem driveItemToUpdate, CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            string full = DriveStore.FullPath(path);
            string target = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(full), driveItemToUpdate.Name);
            if (File.Exists(target) || Directory.Exists(target))
            {
                throw DriveStore.NameExists();
            }
            if (Directory.Exists(full))
            {
                Directory.Move(full, target);
            }
            else if (File.Exists(full))
            {
                File.Move(full, target);
            }
            else
            {
                throw DriveStore.NotFound();
            }
            return DriveStore.Item(System.IO.Path.GetRelativePath(DriveStore.Root, target).Replace('\\', '/'));
        }

        async Task<IDriveItemChildrenCollectionPage> IDriveItemChildrenCollectionRequest.GetAsync(CancellationToken cancellationToken)
        {
            await store.Authorize();
            string full = DriveStore.FullPath(path);
            if (!Directory.Exists(full))
            {
                throw DriveStore.NotFound();
            }
            return new ChildrenPage(Directory.EnumerateFileSystemEntries(full).OrderBy(e => e, StringComparer.Ordinal)
                .Select(e => DriveStore.Item(System.IO.Path.GetRelativePath(DriveStore.Root, e).Replace('\\', '/'))));
        }

        /// <summary>Makes a folder under this one; "fail" as the conflict behaviour refuses an existing name.</summary>
        public async Task<DriveItem> AddAsync(DriveItem driveItem, CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            string child = (path.Length == 0 ? string.Empty : path + "/") + driveItem.Name;
            string full = DriveStore.FullPath(child);
            if (Directory.Exists(full) || File.Exists(full))
            {
                if (driveItem.AdditionalData?.TryGetValue("@microsoft.graph.conflictBehavior", out object behavior) == true && (string)behavior == "fail")
                {
                    throw DriveStore.NameExists();
                }
            }
            Directory.CreateDirectory(full);
            return DriveStore.Item(child);
        }

        async Task<IDriveItemThumbnailsCollectionPage> IDriveItemThumbnailsCollectionRequest.GetAsync(CancellationToken cancellationToken)
        {
            await store.Authorize();
            var item = DriveStore.Item(path);
            var thumbnails = new List<ThumbnailSet>();
            string extension = System.IO.Path.GetExtension(path).ToLowerInvariant();
            if (item.Folder == null && (extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp" || extension == ".gif" || extension == ".webp"))
            {
                // Read with Java.Net.URL, which sends https://<host>/<path> to the web stand-in's folder <host>.
                string url = "https://onedrive/" + string.Join("/", path.Split('/').Select(Uri.EscapeDataString));
                thumbnails.Add(new ThumbnailSet { Id = "0", Small = new Thumbnail { Url = url }, Medium = new Thumbnail { Url = url } });
            }
            return new ThumbnailsPage(thumbnails);
        }

        public IDriveItemCopyRequestBuilder Copy(string name = null, ItemReference driveItemDestination = null) => new CopyRequest(store, path, name, driveItemDestination);

        public IDriveItemCreateLinkRequestBuilder CreateLink(string type, string scope = null, DateTimeOffset? expirationDateTime = null, string password = null, string message = null, bool? retainInheritedPermissions = null) =>
            new LinkRequest(store, path, type);

        public IDriveItemCreateUploadSessionRequestBuilder CreateUploadSession(DriveItemUploadableProperties item = null) =>
            new UploadSessionRequest(store, path, item?.AdditionalData?.TryGetValue("@microsoft.graph.conflictBehavior", out object b) == true && (string)b == "fail");
    }

    internal sealed class CopyRequest : IDriveItemCopyRequestBuilder, IDriveItemCopyRequest
    {
        private readonly DriveStore store;
        private readonly string source, name;
        private readonly ItemReference destination;

        public CopyRequest(DriveStore store, string source, string name, ItemReference destination)
        {
            this.store = store;
            this.source = source;
            this.name = name;
            this.destination = destination;
        }

        public IDriveItemCopyRequest Request(IEnumerable<Option> options) => this;

        /// <summary>Copies the item into the destination folder (by its id), under the new name if one is given.</summary>
        public async Task<DriveItem> PostAsync(CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            string from = DriveStore.FullPath(source);
            string targetFolder = DriveStore.FullPath(DriveStore.PathOfId(destination?.Id ?? "root"));
            string to = System.IO.Path.Combine(targetFolder, name ?? System.IO.Path.GetFileName(from));
            if (File.Exists(to) || Directory.Exists(to))
            {
                throw DriveStore.NameExists();
            }
            if (File.Exists(from))
            {
                File.Copy(from, to);
            }
            else if (Directory.Exists(from))
            {
                CopyFolder(from, to);
            }
            else
            {
                throw DriveStore.NotFound();
            }
            return null;
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
            {
                File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)));
            }
            foreach (var dir in Directory.GetDirectories(from))
            {
                CopyFolder(dir, System.IO.Path.Combine(to, System.IO.Path.GetFileName(dir)));
            }
        }
    }

    internal sealed class LinkRequest : IDriveItemCreateLinkRequestBuilder, IDriveItemCreateLinkRequest
    {
        private readonly DriveStore store;
        private readonly string path, type;

        public LinkRequest(DriveStore store, string path, string type)
        {
            this.store = store;
            this.path = path;
            this.type = type;
        }

        public IDriveItemCreateLinkRequest Request(IEnumerable<Option> options) => this;

        /// <summary>A sharing link to the item (view or edit).</summary>
        public async Task<Permission> PostAsync(CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            var item = DriveStore.Item(path);
            return new Permission { Id = type, Link = new SharingLink { WebUrl = "https://1drv.ms/" + (type == "edit" ? "e" : "v") + "/" + item.Id } };
        }
    }

    internal sealed class UploadSessionRequest : IDriveItemCreateUploadSessionRequestBuilder, IDriveItemCreateUploadSessionRequest
    {
        private readonly DriveStore store;
        private readonly string path;
        private readonly bool failIfExists;

        public UploadSessionRequest(DriveStore store, string path, bool failIfExists)
        {
            this.store = store;
            this.path = path;
            this.failIfExists = failIfExists;
        }

        public IDriveItemCreateUploadSessionRequest Request(IEnumerable<Option> options) => this;

        public async Task<UploadSession> PostAsync(CancellationToken cancellationToken = default)
        {
            await store.Authorize();
            if (failIfExists && File.Exists(DriveStore.FullPath(path)))
            {
                throw DriveStore.NameExists();
            }
            return new UploadSession { UploadUrl = "https://graph.microsoft.com/upload/" + Uri.EscapeDataString(path), Path = path, FailIfExists = failIfExists };
        }
    }

    public class UploadResult<T>
    {
        public bool UploadSucceeded { get; internal set; }

        public T ItemResponse { get; internal set; }
    }

    /// <summary>Sends the stream to the upload session in slices, reporting the bytes sent after each.</summary>
    public class LargeFileUploadTask<T>
    {
        private readonly IUploadSession session;
        private readonly Stream stream;
        private readonly int maxSliceSize;

        public LargeFileUploadTask(IUploadSession uploadSession, Stream uploadStream, int maxSliceSize = 5242880)
        {
            session = uploadSession;
            stream = uploadStream;
            this.maxSliceSize = maxSliceSize;
        }

        public async Task<UploadResult<T>> UploadAsync(IProgress<long> progress = null, int maxTries = 3)
        {
            var upload = (UploadSession)session;
            string full = DriveStore.FullPath(upload.Path);
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(full)))
            {
                return new UploadResult<T> { UploadSucceeded = false };
            }
            var buffer = new byte[maxSliceSize];
            long sent = 0;
            using (var target = File.Create(full))
            {
                int read;
                while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await target.WriteAsync(buffer, 0, read);
                    sent += read;
                    progress?.Report(sent);
                }
            }
            return new UploadResult<T> { UploadSucceeded = true, ItemResponse = (T)(object)DriveStore.Item(upload.Path) };
        }
    }
}
