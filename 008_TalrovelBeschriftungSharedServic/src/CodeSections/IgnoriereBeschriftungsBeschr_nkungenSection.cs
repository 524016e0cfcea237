/*
 * Makes the parameter provider ignore its labelling restrictions for as long as at least one
 * section is open. A static counter, changed atomically, tracks open sections. The constructor
 * that raises it to 1 sets the flag, and the Dispose that lowers it back to 0 clears it, so nested
 * sections keep the flag on until the outermost one ends. Dispose must run, for example through a
 * using block, or the flag stays set.
 */
using System;
using System.Threading;
using Talrovel.Beschriftung.Shared.Services.Contracts;

namespace Talrovel.Beschriftung.Shared.Services.CodeSections
{
    public class IgnoriereBeschriftungsBeschränkungenSection: IDisposable
    {
        private readonly BeschriftungsSteuerungsParameterProvider _beschriftungsSteuerungsParameterProvider;
        /// <summary>
        /// Shared by every instance on every thread, not kept per thread. It counts sections that
        /// received a concrete provider and are not yet disposed.
        /// </summary>
        private static int _counter = 0;

        public IgnoriereBeschriftungsBeschränkungenSection(IBeschriftungsSteuerungsParameterProvider provider)
        {
            // For another implementation of the interface, or for null, this cast yields null, and
            // the section then neither counts nor changes any flag.
            _beschriftungsSteuerungsParameterProvider = provider as BeschriftungsSteuerungsParameterProvider;

            // falls mehrere Instanzen von IgnoriereBeschriftungsBeschränkungenSection für den
            // selben Thread werden nur am ersten eingriff in die Logik unternommen
            if (_beschriftungsSteuerungsParameterProvider != null)
            {
                if (Interlocked.Increment(ref _counter) == 1)
                {
                    _beschriftungsSteuerungsParameterProvider.IgnoriereBeschriftungsBeschränkungen = true;
                }
            }
        }

        public void Dispose()
        {
            if (_beschriftungsSteuerungsParameterProvider != null)
            {
                if (Interlocked.Decrement(ref _counter) == 0)
                {
                    _beschriftungsSteuerungsParameterProvider.IgnoriereBeschriftungsBeschränkungen = false;
                }
            }
        }
    }
}
