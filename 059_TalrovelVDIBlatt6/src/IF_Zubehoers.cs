/*
 * COM-visible read-only list of accessory items: clients can only count and fetch, while Add is
 * internal to this assembly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Talrovel.VDI_Blatt6
{
    [ComVisible(true), Guid("3B552655-03FF-4F7D-8764-FED001EA1DE2")]
    [ClassInterface(ClassInterfaceType.None)]
    public class IF_Zubehoers:IIF_Zubehoers
    {
        List<IF_Zubehoer> list = new List<IF_Zubehoer>();

        /// <summary>
        /// Zero-based; an index outside 0 to Count-1 throws the List indexer's
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IIF_Zubehoer GetItem(Int32 i)
        {
            return list[i];
        }

        public Int32 Count 
        {
            get
            {
                return list.Count;
            }
        }

        internal void Add(IF_Zubehoer zubh)
        {
            list.Add(zubh);
        }
    }
 }
