/*
 * A named collection of records with an optional schema record and an optional filter. Records
 * applies RecordFilter on each read and leaves the stored sequence unchanged. SchemaRecord falls
 * back to the first stored record when no explicit schema was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Printing.Contracts.UniversalReportModel
{
    public class Table
    {
        public string Name { get; set; }

        private readonly Record _schemaRecord;

        public Record SchemaRecord
        {
            // The fallback uses the unfiltered stored records, so a filter never changes the
            // schema. With neither a schema nor records, the result is null.
            get { return _schemaRecord ?? _records?.FirstOrDefault(); }
        }

        private readonly IEnumerable<Record> _records;

        /// <summary>
        /// Die Records, gefiltert über <see cref="RecordFilter"/>
        /// </summary>
        /// <remarks>
        /// Die Filterung wird nur auf Rückgabe dieser Eigenschaft angewandt. Wird ursprünglicher IEnumerable keine Änderung vorgenommen.
        /// </remarks>
        public IEnumerable<Record> Records
        {
            get
            {
                if (this._records == null)
                {
                    return Enumerable.Empty<Record>();
                }

                if (RecordFilter is null)
                {
                    return this._records;
                }

                // RecordFilter is read again for each record during enumeration, so the result
                // reflects the filter in place when it is enumerated, not when Records was read.
                return this._records.Where(r => RecordFilter.Invoke(r));
            }
        }

        public Func<Record, bool>? RecordFilter { get; set; }

        public Table(string name)
        {
            Name = name;
        }

        public Table(string name, IEnumerable<Record> records)
            : this(name)
        {
            _records = records;
        }

        public Table(string name, Record schemaRow)
            : this(name)
        {
            _schemaRecord = schemaRow;
        }

        public Table(string name, Record schemaRow, IEnumerable<Record> records)
            : this(name)
        {
            _schemaRecord = schemaRow;
            _records = records;
        }
    }
}
