/*
 * Supplies two labelling restriction flags, each reading true only while
 * IgnoriereBeschriftungsBeschränkungen is false. The stored values stay untouched, so clearing the
 * override brings them back.
 */
namespace Talrovel.Beschriftung.Shared.Services.Contracts
{
    /// <inheritdoc cref="IBeschriftungsSteuerungsParameterProvider"/>
    public class BeschriftungsSteuerungsParameterProvider: IBeschriftungsSteuerungsParameterProvider
    {
        private bool _nurUngünstigsterFließweg;
        private bool _nurDimensionsSprünge;

        public bool NurUngünstigsterFließweg
        {
            // For example, with the stored value true and the override true this reads false, and
            // once the override is cleared it reads true again.
            get => !IgnoriereBeschriftungsBeschränkungen  && _nurUngünstigsterFließweg;
            set => _nurUngünstigsterFließweg = value;
        }

        public bool NurDimensionsSprünge
        {
            get => !IgnoriereBeschriftungsBeschränkungen && _nurDimensionsSprünge;
            set => _nurDimensionsSprünge = value;
        }

        /// <summary>
        /// Holt oder setzt den Wert zum ignorieren aller Beschriftungsbeschränkungen.
        /// </summary>
        public bool IgnoriereBeschriftungsBeschränkungen { get; set; }
    }
}
