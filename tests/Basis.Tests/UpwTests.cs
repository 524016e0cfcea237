/*
 * Checks the UPW document model: a round trip through UpwXmlSerializer's save and load, and
 * DrawingTypRecognitionService choosing a drawing type from the axes along which a component's
 * connection positions differ.
 */
using System.IO;
using System.Linq;
using Talrovel.Core.Upw;
using Talrovel.Core.Upw.Persistence;
using Xunit;

public class UpwTests
{
	/// <summary>
	/// Connections are named id.index at the given positions; only the first gets a geo height of
	/// 12.5, and every component carries the data bytes 1 and 2, so the round trip can check each.
	/// </summary>
	private static UpwComponent Bauteil(string id, UpwMedium medium, params UpwPosition[] positionen) =>
		new UpwComponent(id, "S" + id, medium, positionen.Select((p, i) => new UpwConnection(id + "." + i, p, i == 0 ? 12.5 : 0.0)).ToList(), new byte[] { 1, 2 });

	[Fact]
	public void A_saved_document_loads_back_with_components_and_connections()
	{
		var file = Path.GetTempFileName();
		var document = new UpwDocument(new[]
		{
			Bauteil("1", UpwMedium.PWH, new UpwPosition(0, 0, 0), new UpwPosition(1.5, 0, 0)),
			Bauteil("2", UpwMedium.RW, new UpwPosition(1.5, 2, 0)),
			Bauteil("3", UpwMedium.PWC_AB, new UpwPosition(3, 2, 0))
		});

		UpwXmlSerializer.SaveUpw(file, document);
		var loaded = UpwXmlSerializer.LoadUpw(file);

		var erstes = loaded.Components.First();
		Assert.Equal(new[] { "1", "2", "3" }, loaded.Components.Select(c => c.Id));
		Assert.Equal(UpwMedium.PWH, erstes.Medium);
		Assert.Equal(new byte[] { 1, 2 }, erstes.Data);
		var anschluss = erstes.Connections.Last();
		Assert.Equal(1.5, anschluss.Position.X);
		Assert.Equal(12.5, erstes.Connections.First().Geoheight);
		Assert.Equal(UpwMedium.RW, loaded.Components.ElementAt(1).Medium);
		// The XML has no PWC_AB: it is saved as PWC.
		Assert.Equal(UpwMedium.PWC, loaded.Components.Last().Medium);
	}

	[Fact]
	public void The_drawing_type_names_the_axes_the_connections_span()
	{
		var service = new DrawingTypRecognitionService();
		UpwDocument Dokument(params UpwPosition[] p) => new UpwDocument(new[] { Bauteil("1", UpwMedium.PWC, p) });

		// A 0.04 step in X alone gives no drawing type, so such small offsets count as no span;
		// the other cases span X and Y, X and Z, or only Z.
		Assert.Equal(DrawingType.NoneDrawigType, service.GetdrawingType(Dokument(new UpwPosition(1, 1, 1), new UpwPosition(1.04, 1, 1))));
		Assert.Equal(DrawingType.XyDrawingType, service.GetdrawingType(Dokument(new UpwPosition(0, 0, 0), new UpwPosition(1, 0, 0), new UpwPosition(1, 1, 0))));
		Assert.Equal(DrawingType.XzDrawingType, service.GetdrawingType(Dokument(new UpwPosition(0, 0, 0), new UpwPosition(1, 0, 3))));
		Assert.Equal(DrawingType.ZDrawingType, service.GetdrawingType(Dokument(new UpwPosition(0, 0, 0), new UpwPosition(0, 0, 3))));
	}
}
