// Stand-in for the maker's Talrovel.Common.ImageCache (outside code): the local picture list, the cache in
// front of it and the download service. Plain stand-ins: no picture is held and nothing is downloaded.
using System;
using Talrovel.Common.ImageCache.Contracts;

namespace Talrovel.Common.ImageCache
{
	public partial class CsvImageRepository : IReadableImageRepository, IDisposable
	{
		public CsvImageRepository(string filename)
		{
		}

		public BinaryImage Get(ArticleLink articleLink) => null;

		public void Dispose()
		{
		}
	}

	public partial class ImageDownloadService
	{
		public ImageDownloadService(Uri sourceUrl)
		{
			SourceUrl = sourceUrl;
		}

		public Uri SourceUrl { get; }
	}

	public partial class CachedImageRepository : IReadableImageRepository
	{
		private readonly IReadableImageRepository _repository;

		public CachedImageRepository(IReadableImageRepository repository, ImageDownloadService downloadService)
		{
			_repository = repository;
		}

		public BinaryImage Get(ArticleLink articleLink) => _repository.Get(articleLink);
	}
}
