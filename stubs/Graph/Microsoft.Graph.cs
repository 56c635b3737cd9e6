// Stand-in for Microsoft.Graph v4 request builders.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Http;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Security.Keystore;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Microsoft.Graph
{
    public partial interface IAuthenticationProvider { }
    public partial interface IUploadSession { }
    public partial class BaseItem : Entity
    {
        protected BaseItem() { }
        public DateTimeOffset? LastModifiedDateTime { get; set; }
        public string Name { get; set; }
    }
    public partial class DelegateAuthenticationProvider : IAuthenticationProvider
    {
        protected DelegateAuthenticationProvider() { }
        public DelegateAuthenticationProvider(AuthenticateRequestAsyncDelegate authenticateRequestAsyncDelegate) { }
    }
    public partial class Drive : BaseItem
    {
        protected Drive() { }
        public Quota Quota { get; set; }
    }
    public partial class DriveItem : BaseItem
    {
        public DriveItem() { }
        public Folder Folder { get; set; }
        public long? Size { get; set; }
    }
    public partial class DriveItemUploadableProperties
    {
        public DriveItemUploadableProperties() { }
        public IDictionary<string, object> AdditionalData { get; set; }
        public string ODataType { get; set; }
    }
    public partial class Entity
    {
        protected Entity() { }
        public IDictionary<string, object> AdditionalData { get; set; }
        public string Id { get; set; }
    }
    public partial class Error
    {
        protected Error() { }
        public string Code { get; set; }
    }
    public partial class Folder
    {
        public Folder() { }
        public int? ChildCount { get; set; }
    }
    public partial class GraphServiceClient
    {
        protected GraphServiceClient() { }
        public GraphServiceClient(string baseUrl, IAuthenticationProvider authenticationProvider, IHttpProvider httpProvider = null) { }
        public virtual IUserRequestBuilder Me { get; set; }
    }
    public partial interface ICollectionPage<T> : IList<T>
    {
        public IList<T> CurrentPage { get; }
    }
    public partial interface IDriveItemChildrenCollectionPage : ICollectionPage<DriveItem>
    {
    }
    public partial interface IDriveItemChildrenCollectionRequest
    {
        public System.Threading.Tasks.Task<DriveItem> AddAsync(DriveItem driveItem, CancellationToken cancellationToken = default);
        public System.Threading.Tasks.Task<IDriveItemChildrenCollectionPage> GetAsync(CancellationToken cancellationToken = default);
    }
    public partial interface IDriveItemChildrenCollectionRequestBuilder
    {
        public IDriveItemChildrenCollectionRequest Request();
    }
    public partial interface IDriveItemCopyRequest
    {
        public System.Threading.Tasks.Task<DriveItem> PostAsync(CancellationToken cancellationToken = default);
    }
    public partial interface IDriveItemCopyRequestBuilder
    {
        public IDriveItemCopyRequest Request(IEnumerable<Option> options);
    }
    public partial interface IDriveItemCreateLinkRequest
    {
        public System.Threading.Tasks.Task<Microsoft.Graph.Permission> PostAsync(CancellationToken cancellationToken = default);
    }
    public partial interface IDriveItemCreateLinkRequestBuilder
    {
        public IDriveItemCreateLinkRequest Request(IEnumerable<Option> options);
    }
    public partial interface IDriveItemCreateUploadSessionRequest
    {
        public System.Threading.Tasks.Task<UploadSession> PostAsync(CancellationToken cancellationToken = default);
    }
    public partial interface IDriveItemCreateUploadSessionRequestBuilder
    {
        public IDriveItemCreateUploadSessionRequest Request(IEnumerable<Option> options);
    }
    public partial interface IDriveItemRequest
    {
        public System.Threading.Tasks.Task DeleteAsync(CancellationToken cancellationToken = default);
        public System.Threading.Tasks.Task<DriveItem> GetAsync(CancellationToken cancellationToken = default);
        public System.Threading.Tasks.Task<DriveItem> UpdateAsync(DriveItem driveItemToUpdate, CancellationToken cancellationToken = default);
    }
    public partial interface IDriveItemRequestBuilder
    {
        public IDriveItemChildrenCollectionRequestBuilder Children { get; }
        public IDriveItemThumbnailsCollectionRequestBuilder Thumbnails { get; }
        public IDriveItemCopyRequestBuilder Copy(string name = null, ItemReference driveItemDestination = null);
        public IDriveItemCreateLinkRequestBuilder CreateLink(string type, string scope = null, DateTimeOffset? expirationDateTime = null, string password = null, string message = null, bool? retainInheritedPermissions = null);
        public IDriveItemCreateUploadSessionRequestBuilder CreateUploadSession(DriveItemUploadableProperties item = null);
        public IDriveItemRequest Request();
        public IDriveItemRequestBuilder ItemWithPath(string path);
    }
    public partial interface IDriveItemThumbnailsCollectionPage : ICollectionPage<ThumbnailSet>
    {
    }
    public partial interface IDriveItemThumbnailsCollectionRequest
    {
        public System.Threading.Tasks.Task<IDriveItemThumbnailsCollectionPage> GetAsync(CancellationToken cancellationToken = default);
    }
    public partial interface IDriveItemThumbnailsCollectionRequestBuilder
    {
        public IDriveItemThumbnailsCollectionRequest Request();
    }
    public partial interface IDriveRequest
    {
        public System.Threading.Tasks.Task<Drive> GetAsync(CancellationToken cancellationToken = default);
    }
    public partial interface IDriveRequestBuilder
    {
        public IDriveItemRequestBuilder Root { get; }
        public IDriveRequest Request();
    }
    public partial interface IUserRequestBuilder
    {
        public IDriveRequestBuilder Drive { get; }
    }
    public partial class ItemReference
    {
        public ItemReference() { }
        public string DriveId { get; set; }
        public string Id { get; set; }
    }
    public partial class LargeFileUploadTask<T>
    {
        protected LargeFileUploadTask() { }
        public LargeFileUploadTask(IUploadSession uploadSession, System.IO.Stream uploadStream, int maxSliceSize = 5242880) { }
        public System.Threading.Tasks.Task<UploadResult<T>> UploadAsync(IProgress<long> progress = null, int maxTries = 3) => default;
    }
    public partial class Permission : Entity
    {
        protected Permission() { }
        public SharingLink Link { get; set; }
    }
    public partial class Quota
    {
        protected Quota() { }
        public long? Remaining { get; set; }
        public long? Total { get; set; }
    }
    public partial class ServiceException : System.Exception
    {
        protected ServiceException() { }
        public Error Error { get; set; }
        public HttpStatusCode StatusCode { get; set; }
    }
    public partial class SharingLink
    {
        protected SharingLink() { }
        public string WebUrl { get; set; }
    }
    public partial class Thumbnail
    {
        protected Thumbnail() { }
        public string Url { get; set; }
    }
    public partial class ThumbnailSet : Entity
    {
        protected ThumbnailSet() { }
        public Thumbnail Medium { get; set; }
        public Thumbnail Small { get; set; }
    }
    public partial class UploadResult<T>
    {
        protected UploadResult() { }
        public bool UploadSucceeded { get; set; }
    }
    public partial class UploadSession : IUploadSession
    {
        protected UploadSession() { }
    }
    public partial class Option { }
    public partial interface IHttpProvider { }
    public delegate System.Threading.Tasks.Task AuthenticateRequestAsyncDelegate(HttpRequestMessage request);
}
