/*
 * Wraps a structured storage file through the IStorage COM interface. Open checks that the file
 * exists, opens it with StgOpenStorage and records the names of its child storages and streams,
 * while Create makes a new file with StgCreateStorageEx. OpenStream and CreateStream return a
 * named child stream wrapped in a CFStream. The IStorage reference is the shared resource: close
 * releases it and clears the field, so both Dispose and the failure path in Open can call it.
 */
namespace AlroRia.Spreadsheet.Formats.Biff
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

    internal sealed class Storage : IDisposable
    {
        /// <summary>
        /// These lists are filled only by Open from the storage's direct children; Create leaves
        /// them empty, and adding streams does not update them.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _streamNames = new System.Collections.Generic.List<string>();
        private readonly System.Collections.Generic.List<string> _subStorageNames = new System.Collections.Generic.List<string>();
        private IStorage _storage;

        internal static Storage Open(string fileName)
        {

            if (!System.IO.File.Exists(fileName))
                throw new FileNotFoundException(String.Empty, fileName);
            var ret = new Storage();
            try
            {
                IStorage pIStr;
                int hr = API.StgOpenStorage(fileName, System.IntPtr.Zero, STGM.SHARE_DENY_NONE | STGM.DIRECT_SWMR, System.IntPtr.Zero, 0, out pIStr);
                // This is stored before the result is checked so that the catch block releases
                // whatever came back, even when the call failed.
                ret._storage = pIStr;
                // These two result codes are tested ahead of the general non-zero check, and both
                // end in the same exception.
                switch ((uint)hr)
                {
                    case 0x80030020:
                    case 0x80030021:
                        throw new ApplicationException();
                }
                if (hr != 0)
                {
                    throw new ApplicationException();
                }
                // Each entry's type decides which list receives its name; entries of other types
                // are skipped.
                foreach (var statstg in getElements(pIStr))
                {
                    if (statstg.type == (int)STGTY.STGTY_STORAGE)
                        ret._subStorageNames.Add(statstg.pwcsName);
                    if (statstg.type == (int)STGTY.STGTY_STREAM)
                        ret._streamNames.Add(statstg.pwcsName);
                }
                return ret;
            }
            catch
            {
                // The storage opened so far is released before rethrowing, so a failed Open holds
                // no COM reference.
                ret.close();
                throw;
            }
        }

        private Storage()
        {
        }

        public void Dispose()
        {
            close();
        }

        /// <summary>
        /// Yields this storage's direct children one STATSTG at a time, lazily; the finally block
        /// releases the enumerator when the loop ends or the caller stops early.
        /// </summary>
        private IEnumerable<STATSTG> getElements()
        {
            IEnumSTATSTG pEnum = null;
            object oEnum;
            int fetched = 0;

            pEnum = null;

            this._storage.EnumElements(0, System.IntPtr.Zero, 0, out oEnum);
            pEnum = (IEnumSTATSTG)oEnum;
            var value = new STATSTG();
            fetched = 0;

            try
            {
                pEnum.Reset();
                uint cfetched;
                pEnum.Next(1, out value, out cfetched);

                // Each Next call asks for one element, so a fetched count other than 1 means the
                // end.
                while (1 == cfetched)
                {
                    yield return value;
                    pEnum.Next(1, out value, out cfetched);
                }
            }
            finally
            {
                if (pEnum != null)
                {
                    Marshal.ReleaseComObject(pEnum);
                    pEnum = null;
                }
            }
        }

        /// <summary>
        /// Does the same enumeration against a given IStorage, so the static Open can use it before
        /// an instance owns the storage.
        /// </summary>
        private static IEnumerable<STATSTG> getElements(IStorage _storage)
        {
            IEnumSTATSTG pEnum = null;
            object oEnum;
            int fetched = 0;

            pEnum = null;

            _storage.EnumElements(0, System.IntPtr.Zero, 0, out oEnum);
            pEnum = (IEnumSTATSTG)oEnum;
            var value = new STATSTG();
            fetched = 0;

            try
            {
                pEnum.Reset();
                uint cfetched;
                pEnum.Next(1, out value, out cfetched);

                while (1 == cfetched)
                {
                    yield return value;
                    pEnum.Next(1, out value, out cfetched);
                }
            }
            finally
            {
                if (pEnum != null)
                {
                    Marshal.ReleaseComObject(pEnum);
                    pEnum = null;
                }
            }
        }

        /// <summary>
        /// Gets the stream specified by "streamName"
        /// </summary>
        public System.IO.Stream OpenStream(string streamName, FileAccess access)
        {
            // The stream is always opened read-only with exclusive sharing; the access argument
            // only reaches the CFStream.
            var istr = _storage.OpenStream(streamName, IntPtr.Zero, (int)(STGM.READ | STGM.SHARE_EXCLUSIVE), 0);
            return new CFStream(istr, access);
        }

        private void close()
        {
            if (_storage != null)
            {
                Marshal.ReleaseComObject(_storage);
                _storage = null;
            }
        }

        public static Storage Create(string fileName)
        {
            var ret = new Storage();
            {
                // This is passed as the requested interface id, and the returned object is cast to
                // IStorage.
                var iidIStorage = new Guid("0000000B-0000-0000-C000-000000000046");
                Object tempStorage;

                // CREATE overwrites an existing file of the same name instead of failing.
                STGM dwMode = STGM.READWRITE | STGM.SHARE_EXCLUSIVE | STGM.CREATE;
                uint hr = API.StgCreateStorageEx(fileName,
                                                    dwMode,            // Storage mode from enumeration
                                                    STGFMT.STORAGE,     // Storage file format
                                                    0,                      // Reserved parameter - must be zero
                                                    IntPtr.Zero,          // Use default
                                                    IntPtr.Zero,    // Use default
                                                    ref iidIStorage,   // IID of the interface desired
                                                    out tempStorage);

                ret._storage = (IStorage)tempStorage;

                return ret;
            }
        }

        public Stream CreateStream(string streamName, FileAccess access)
        {
            var istr = _storage.CreateStream(streamName, (int)(STGM.READWRITE | STGM.SHARE_EXCLUSIVE), 0, 0);
            var ret = new CFStream(istr, access);
            return ret;
        }
    }
}
