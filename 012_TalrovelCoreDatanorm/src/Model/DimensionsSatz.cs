/*
 * Entity Framework entity for one dimension text line of an article, with a database-generated
 * key.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Talrovel.Core.Datanorm.Model;

[Table("main.DimensionsSatz")]
public class DimensionsSatz
{
	// ReSharper disable once UnusedAutoPropertyAccessor.Global
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
	public int DimensionId { get; set; }
	/// <summary>
	/// Limits the column to 50 characters.
	/// </summary>
	[StringLength(50)]
	public string HerstellerId { get; set; }
	public string ArtikelNr { get; set; }
	public Unterkennzeichen Unterkennzeichen { get; set; }
	public string Text { get; set; }

	/// <summary>
	/// Hidden from property grids; Required makes Entity Framework reject saves that have no linked
	/// manufacturer or article.
	/// </summary>
	[Browsable(false)]
	[Required]
	public virtual Hersteller Hersteller { get; set; }
	[Browsable(false)]
	[Required]
	public virtual Artikel Artikel { get; set; }
}
