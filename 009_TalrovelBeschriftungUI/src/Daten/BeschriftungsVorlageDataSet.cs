/*
 * Holds label templates in a typed DataSet with a single table. Its columns are declared by hand,
 * and the primary key on ObjectTypeId allows one row per type. The table override makes every row
 * a BeschriftungsSettingsRow, so the typed accessors and casts hold. AsBeschriftungsSetting
 * converts a row to the entity setting. It casts the stored shorts to enums without checking their
 * range and maps Beschriften to IsByDefaultEnabled.
 */
using System;
using System.Data;
using Talrovel.Core.EntityModel.Beschriftung;

namespace Talrovel.Beschriftung.UI.Daten
{
    /// <summary>
    /// Typed data set of a label template file (.beschriftungsvorlage): one row of label settings per
    /// label type (ObjectTypeId).
    /// </summary>
    [Serializable]
    public partial class BeschriftungsVorlageDataSet : DataSet
    {
        public BeschriftungsVorlageDataSet()
        {
            DataSetName = nameof(BeschriftungsVorlageDataSet);
            // The table is created and registered in the constructor, so BeschriftungsSettings is
            // never null and takes part in reading and writing the set.
            BeschriftungsSettings = new BeschriftungsSettingsDataTable();
            Tables.Add(BeschriftungsSettings);
        }

        public BeschriftungsSettingsDataTable BeschriftungsSettings { get; }

        public partial class BeschriftungsSettingsDataTable : DataTable
        {
            public BeschriftungsSettingsDataTable() : base("BeschriftungsSettings")
            {
                // The column is kept so that it can become the primary key below.
                var objectTypeId = Columns.Add(nameof(BeschriftungsSettingsRow.ObjectTypeId), typeof(string));
                Columns.Add(nameof(BeschriftungsSettingsRow.Beschriften), typeof(bool));
                Columns.Add(nameof(BeschriftungsSettingsRow.Merkmale), typeof(string));
                Columns.Add(nameof(BeschriftungsSettingsRow.MerkmalFormat), typeof(string));
                // Stored as short and cast to BeschriftungsPosition when a setting is built.
                Columns.Add(nameof(BeschriftungsSettingsRow.Positionierung), typeof(short));
                Columns.Add(nameof(BeschriftungsSettingsRow.TextStyleId), typeof(string));
                // Stored as short and cast to TextOrientation when a setting is built.
                Columns.Add(nameof(BeschriftungsSettingsRow.TextOrientation), typeof(short));
                Columns.Add(nameof(BeschriftungsSettingsRow.UseLayerColor), typeof(bool));
                // The key makes Rows.Find work and makes the column unique and non-null. Adding a
                // second row with the same ObjectTypeId throws a ConstraintException.
                PrimaryKey = new[] { objectTypeId };
            }

            /// <summary>
            /// Returns null when no row has that id.
            /// </summary>
            public BeschriftungsSettingsRow FindByObjectTypeId(string objectTypeId) => (BeschriftungsSettingsRow)Rows.Find(objectTypeId);

            /// <summary>
            /// The row is created detached and belongs to the table only after Rows.Add.
            /// </summary>
            public BeschriftungsSettingsRow NewBeschriftungsSettingsRow() => (BeschriftungsSettingsRow)NewRow();

            protected override Type GetRowType() => typeof(BeschriftungsSettingsRow);

            /// <summary>
            /// Together with GetRowType, this makes NewRow and the loading code create the typed
            /// row, which the casts above rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new BeschriftungsSettingsRow(builder);
        }

        public partial class BeschriftungsSettingsRow : DataRow
        {
            internal BeschriftungsSettingsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The value-type getters cast directly, so they throw an InvalidCastException while a
            /// column still holds DBNull, for example on a fresh row. The string getters use "as"
            /// and return null instead.
            /// </summary>
            public string ObjectTypeId { get => (string)this[nameof(ObjectTypeId)]; set => this[nameof(ObjectTypeId)] = value; }
            public bool Beschriften { get => (bool)this[nameof(Beschriften)]; set => this[nameof(Beschriften)] = value; }
            public string Merkmale { get => this[nameof(Merkmale)] as string; set => this[nameof(Merkmale)] = value; }
            public string MerkmalFormat { get => this[nameof(MerkmalFormat)] as string; set => this[nameof(MerkmalFormat)] = value; }
            public short Positionierung { get => (short)this[nameof(Positionierung)]; set => this[nameof(Positionierung)] = value; }
            public string TextStyleId { get => this[nameof(TextStyleId)] as string; set => this[nameof(TextStyleId)] = value; }
            public short TextOrientation { get => (short)this[nameof(TextOrientation)]; set => this[nameof(TextOrientation)] = value; }
            public bool UseLayerColor { get => (bool)this[nameof(UseLayerColor)]; set => this[nameof(UseLayerColor)] = value; }

            /// <summary>The row as the label setting of an entity.</summary>
            public BeschriftungsSetting AsBeschriftungsSetting() => new BeschriftungsSetting
            {
                Merkmale = Merkmale,
                MerkmalFormat = MerkmalFormat,
                Positionierung = (BeschriftungsPosition)Positionierung,
                TextStyle = TextStyleId,
                TextOrientation = (Talrovel.Core.EntityModel.Beschriftung.TextOrientation)TextOrientation,
                UseLayerColor = UseLayerColor,
                IsByDefaultEnabled = Beschriften
            };
        }
    }
}
