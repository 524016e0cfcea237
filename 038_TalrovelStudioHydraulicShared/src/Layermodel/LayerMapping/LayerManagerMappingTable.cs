/*
 * Describes how the program's layers are renamed and restyled in a VectorDraw drawing, as a named
 * list of LayerMapping entries. CreateDefaultMappingTable builds an identity table from the
 * registered logical layers, CreateCopy clones a table under a new name, and MapLayerProperties
 * applies a table to a document. Before anything changes, the target names are checked for
 * clashes. Then each drawing layer whose name matches an entry's DenCadLayerId gets the selected
 * name, line type, line weight and color, as chosen by the caller's flags.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Talrovel.Common.Exceptions;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Studio.Hydraulic.Shared.Layermodel.Data;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.Classes;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdDatabase;
using Talrovel.Studio.CadApi.VectorDrawProvider.ExtensionMethods;
namespace Talrovel.Studio.Hydraulic.Shared.Layermodel.LayerMapping
{
    public class LayerManagerMappingTable : INotifyPropertyChanged
    {
        /// <summary>
        /// String constants; DenCadColumn is also used as the MappingName of the default table.
        /// </summary>
        public const string DenCadColumn = @"DenCAD";
        public const string UserDefiniedColumn = @"Benutzerdefiniert";
        public const string ColorColumn = @"Farbe";
        public const string LineTypeColumn = @"Linientyp";
        public const string LineWeightColumn = @"Linienstärke";

        public const String LayerMappingFileExtension = ".layermapping.xml";
        private string _mappingName;

        public string MappingName
        {
            get { return this._mappingName; }
            set
            {
                // Raises PropertyChanged on every set, even when the name is unchanged.
                this._mappingName = value;
                this.OnPropertyChanged("MappingName");
            }
        }

        /// <summary>
        /// Gets or sets the mappings.
        /// </summary>
        /// <value>
        /// The mappings.
        /// </value>
        public LayerMappings Mappings { get; set; }

        #region ctor

        public LayerManagerMappingTable()
        {
            this.Mappings = new LayerMappings();
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ToString

        public override string ToString()
        {
            // The text form is the mapping name, which is null until MappingName is set.
            return this.MappingName;
        }

        #endregion
        
        #region Public Methods and Operators
        public static LayerManagerMappingTable CreateDefaultMappingTable()
        {
            var presentationLayerMangerTable = new LayerManagerMappingTable();

            foreach (var layer in LogicalLayers.Instance.RegisteredLayers)
            {
                // Each entry starts as an identity mapping: both ids are the CAD layer id, so
                // applying this table renames nothing. The line weight is converted to its
                // VectorDraw form and then parsed by name into LineWeight, so the two enums must
                // share member names. The color is stored as the media color's text, such as
                // "#FF0000FF". UserSelectedLineTypeId is not assigned here.
                var layerMapping = new Data.LayerMapping
                {
                    DenCadLayerId = layer.CadLayerID, 
                    UserDefinedLayerId = layer.CadLayerID, 
                    UserSelectedLineWeightId = (LineWeight)Enum.Parse(typeof(LineWeight), layer.CadLineWeight.AsVdrawLineWeight().ToString()), 
                    UserSelectedColorId = layer.CadColor.MediaColor.ToString(),
                };

                presentationLayerMangerTable.Mappings.LayerMapping.Add(layerMapping);
            }
            presentationLayerMangerTable.MappingName = LayerManagerMappingTable.DenCadColumn;
            return presentationLayerMangerTable;
        }

        /// <summary>
        /// Checks if two DenCad layers are renamed to the same name (cause error while mapping)
        /// </summary>
        private void CheckDublicateLayerNames(vdDocumentComponent vdDocument)
        {
            // Only entries that rename a layer are checked.
            foreach (var layerMapping in this.Mappings.LayerMapping)
            {
                if (layerMapping.DenCadLayerId != layerMapping.UserDefinedLayerId)
                {
                    foreach (vdLayer documentLayer in vdDocument.Document.Layers)
                    {
                        // The test does not depend on documentLayer. For each renaming entry it
                        // throws if another entry has the same target name, or if the target
                        // equals the name of any layer already in the drawing. For example, two
                        // entries both renaming to "A", or one renaming to an existing "A", throw.
                        // With no drawing layers it never throws.
                        if (this.Mappings.LayerMapping.Count(l => l.UserDefinedLayerId == layerMapping.UserDefinedLayerId) > 1
                            || layerMapping.UserDefinedLayerId == documentLayer.Name)
                        {
                            throw new InvalidUserOperationException(String.Format("Der Layer '{0}' darf nicht in Layer {1} umbenannt werden, da dieser bereits der Zeichnung existiert", layerMapping.DenCadLayerId, layerMapping.UserDefinedLayerId), false);
                        }
                    }
                }
            }
        }

        public void MapLayerProperties(vdDocumentComponent vdDocument, bool mapName, bool mapLinetype, bool mapLineweight, bool mapColor)
        {
            // Runs before any change and regardless of mapName, so a clash aborts the whole
            // mapping and leaves the drawing untouched.
            this.CheckDublicateLayerNames(vdDocument);

            foreach (vdLayer originalLayer in vdDocument.Document.Layers)
            {
                // The first entry whose DenCadLayerId equals the layer's current name is used.
                // Layers without an entry keep all their properties.
                var layerMapping = this.Mappings.LayerMapping.Where(layermapping => layermapping.DenCadLayerId == originalLayer.Name).FirstOrDefault();

                if (layerMapping != null)
                {
                    if (mapName && layerMapping.UserDefinedLayerId != originalLayer.Name)
                    {
                        originalLayer.Name = layerMapping.UserDefinedLayerId;
                    }

                    if (mapLinetype)
                    {
                        string lineTypeName = layerMapping.UserSelectedLineTypeId.ToString();
                        // The names are compared so that the drawing's line type table is searched
                        // only when the line type differs.
                        if (originalLayer.LineType.Name != lineTypeName)
                        {
                            originalLayer.LineType = vdDocument.Document.LineTypes.FindName(layerMapping.UserSelectedLineTypeId.ToString());
                        }
                    }

                    if (mapLineweight)
                    {
                        // Weights are compared and converted by enum member name, so LineWeight
                        // and VdConstLineWeight must use the same names.
                        string lineWeight = layerMapping.UserSelectedLineWeightId.ToString();
                        if (lineWeight != originalLayer.LineWeight.ToString())
                        {
                            originalLayer.LineWeight = (VdConstLineWeight)Enum.Parse(typeof(VdConstLineWeight), lineWeight);
                        }
                    }

                    if (mapColor)
                    {
                        string userColor = layerMapping.UserSelectedColorId;
                        // The drawing color is formatted as "#" plus the System.Drawing color
                        // name, while the stored value is media color text. When the two strings
                        // differ, BrushConverter parses the stored text and its red, green and
                        // blue are copied, dropping alpha.
                        string originalColor = String.Format("#{0}", originalLayer.PenColor.SystemColor.Name);
                        if (userColor != originalColor)
                        {
                            System.Windows.Media.Color color = (new BrushConverter().ConvertFromString(userColor) as SolidColorBrush).Color;
                            originalLayer.PenColor.FromRGB(color.R, color.G, color.B);
                        }
                    }
                }
            }
        }

        #endregion

        public LayerManagerMappingTable CreateCopy(string mappingName)
        {
            // Creates new LayerMapping objects with the same field values, so changing entries of
            // the copy leaves this table's entries unchanged.
            LayerManagerMappingTable copy = new LayerManagerMappingTable() {MappingName = mappingName};
            foreach (var originalMapping in this.Mappings.LayerMapping)
            {
                var copyMapping = new Data.LayerMapping()
                {
                    DenCadLayerId = originalMapping.DenCadLayerId,
                    UserDefinedLayerId = originalMapping.UserDefinedLayerId,
                    UserSelectedColorId = originalMapping.UserSelectedColorId,
                    UserSelectedLineTypeId = originalMapping.UserSelectedLineTypeId,
                    UserSelectedLineWeightId = originalMapping.UserSelectedLineWeightId,
                };
                copy.Mappings.LayerMapping.Add(copyMapping);
            }
            return copy;
        }

        #region Methods

        /// <summary>
        /// INotify method
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Skips raising the event when no handler is attached.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
