/*
 * Keeps numbered packs of values for the virtual machine, with one list per element kind: bytes,
 * words, dwords, qwords and double qwords (all held as BigInteger arrays), plus doubles and
 * floats. Each Allocate method makes a zero-filled array of the requested size, appends it to that
 * kind's list and returns the next number from that kind's static counter. The matching Get and
 * Set methods use that number as the list index and a second index for the element. The shared
 * object is reached through instance(), which creates it on first use. The name passed to an
 * Allocate method goes only into a short-lived ItemHEAP_SIMD and is not kept anywhere.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main
{
    public class HEAP
    {
        /// <summary>
        /// Wrapper used only while allocating: it pairs an index and a name with one array, and
        /// each allocator takes the array out and then drops the item.
        /// </summary>
        public class ItemHEAP_SIMD
        {
            public int index;
            public string name;
            public System.Numerics.BigInteger[] dataPackByteOrWords;
            public double[] dataPackDouble;
            public float[] dataPackFloat;
            public System.Numerics.BigInteger[] dataPackQwords;
            public System.Numerics.BigInteger[] dataPackDoubleQWords;

            private string typeItem = "";

            /// <summary>
            /// The typeItem text picks which field receives pack: byte, word and dword share
            /// dataPackByteOrWords, qword goes to dataPackQwords and dqword to
            /// dataPackDoubleQWords. The comparison is exact, so "Byte" or any other text matches
            /// none and leaves all three fields null.
            /// </summary>
            public ItemHEAP_SIMD(int indice, string nome, System.Numerics.BigInteger[] pack, string typeItem)
            {
                index = indice;
                name = nome;
                if(typeItem == "byte")
                dataPackByteOrWords = pack;
                else
                if (typeItem == "word")
                    dataPackByteOrWords = pack;
                else
                if (typeItem == "qword")
                    dataPackQwords = pack;
                else
                if(typeItem == "dqword")
                    dataPackDoubleQWords = pack;
                else
                if(typeItem == "dword")
                    dataPackByteOrWords = pack;


                this.typeItem = typeItem;

            }

            public ItemHEAP_SIMD(int indice, string nome, double[] packDouble)
            {
                index = indice;
                name = nome;
                dataPackDouble = packDouble;
            }
            public ItemHEAP_SIMD(int indice, string nome, float[] packFloat)
            {
                index = indice;
                name = nome;
                dataPackFloat = packFloat;
            }
        }
        /// <summary>
        /// One counter per kind, static and so shared by every HEAP object. The number an allocator
        /// returns equals the new array's position in its list only while all allocations of that
        /// kind go to one object, such as the one instance() returns.
        /// </summary>
        static int INDEX_PACK_DOUBLE = 0;
        static int INDEX_PACK_FLOAT = 0;
        static int INDEX_HEAP_PACK_BYTES = 0;
        static int INDEX_HEAP_PACK_WORDS = 0;
        static int INDEX_HEAP_PACK_DWORDS = 0;
        static int INDEX_HEAP_PACK_QWORDS = 0;
        static int INDEX_HEAP_PACK_DQWORDS = 0;

        private const int sizeHeap = 10000;

        /// <summary>
        /// Each list is indexed by the number its allocator returned, and nothing here removes
        /// entries, so a number once handed out keeps pointing at the same array.
        /// </summary>
        public List<System.Numerics.BigInteger[]> objectsPackBytes = null;
        public List<double[]> objectsPackDouble = null;
        public List<float[]> objectsPackFloat = null;
        public List<System.Numerics.BigInteger[]> objectsPackWords = null;
        public List<System.Numerics.BigInteger[]> objectsPackDWords = null;
        public List<System.Numerics.BigInteger[]> objectsPackQWords = null;
        public List<System.Numerics.BigInteger[]> objectsPackDoubleQWordS = null;

        static HEAP singleton = null;


        /// <summary>
        /// Creates all seven lists empty; every Allocate, Get and Set method relies on them being
        /// non-null.
        /// </summary>
        public HEAP()
        {
            objectsPackBytes = new List<System.Numerics.BigInteger[]>();
            objectsPackDouble = new List<double[]>();
            objectsPackFloat = new List<float[]>();
            objectsPackWords = new List<System.Numerics.BigInteger[]>();
            objectsPackDWords = new List<System.Numerics.BigInteger[]>();
            objectsPackQWords = new List<System.Numerics.BigInteger[]>();
            objectsPackDoubleQWordS = new List<System.Numerics.BigInteger[]>();


        }
        /// <summary>
        /// Creates the object on the first call and returns that same object on every later call.
        /// </summary>
        public static HEAP instance()
        {
            if (singleton == null)
            {
                singleton = new HEAP();
            }

            return singleton;
        }
        /// <summary>
        /// Example: on a fresh run the first call returns 0 and a second call returns 1.
        /// SetByteInPack(1, 3, v) then writes element 3 of the second pack. A negative sizePack
        /// makes the array creation throw OverflowException.
        /// </summary>
        public int AllocatePackBytes(string name, int sizePack)
        {
            // The "byte" tag makes the constructor place the array in dataPackByteOrWords, which
            // is the field the next line reads.
            ItemHEAP_SIMD item = new ItemHEAP_SIMD(INDEX_HEAP_PACK_BYTES, name, new System.Numerics.BigInteger[sizePack], "byte");
            objectsPackBytes.Add(item.dataPackByteOrWords);

            // Incremented after the add, so the returned index is the list's count from before the
            // call.
            INDEX_HEAP_PACK_BYTES++;

            return item.index;
        }
        public int AllocateDoublePack(string name, int sizePack)
        {

            // Doubles use the constructor without a type tag, and the new array holds 0.0 in every
            // slot.
            var idx = new ItemHEAP_SIMD(INDEX_PACK_DOUBLE, name, new double[sizePack]);
            objectsPackDouble.Add(idx.dataPackDouble);
            INDEX_PACK_DOUBLE++;

            return idx.index;

        }
        public int AllocateFloatPack(string name, int sizePack)
        {
            var idx = new ItemHEAP_SIMD(INDEX_PACK_FLOAT, name, new float[sizePack]);
            objectsPackFloat.Add(idx.dataPackFloat);
            INDEX_PACK_FLOAT++;

            return idx.index;
        }
        public int AllocateWordsPack(string name, int sizePack)
        {
            var idx = new ItemHEAP_SIMD(INDEX_HEAP_PACK_WORDS, name, new System.Numerics.BigInteger[sizePack], "word");
            objectsPackWords.Add(idx.dataPackByteOrWords);

            INDEX_HEAP_PACK_WORDS++;

            return idx.index;
        }
        public int AllocateDWordsPack(string name, int sizePack)
        {
            var idx = new ItemHEAP_SIMD(INDEX_HEAP_PACK_DWORDS, name, new System.Numerics.BigInteger[sizePack], "dword");
            objectsPackDWords.Add(idx.dataPackByteOrWords);

            INDEX_HEAP_PACK_DWORDS++;

            return idx.index;
        }
        public int AllocateQWordsPack(string name, int sizePack)
        {
            var idx = new ItemHEAP_SIMD(INDEX_HEAP_PACK_QWORDS, name, new System.Numerics.BigInteger[sizePack], "qword");
            // The qword tag stores the array in dataPackQwords, so that field, not
            // dataPackByteOrWords, is the one added here.
            objectsPackQWords.Add(idx.dataPackQwords);

            INDEX_HEAP_PACK_QWORDS++;

            return idx.index;
        }

        public int AllocateDoubleQWordsPack(string name, int sizePack)
        {
            var idx = new ItemHEAP_SIMD(INDEX_HEAP_PACK_DQWORDS, name, new System.Numerics.BigInteger[sizePack], "dqword");
            // The dqword tag routes the array to dataPackDoubleQWords, the field added to the
            // double-qword list.
            objectsPackDoubleQWordS.Add(idx.dataPackDoubleQWords);

            INDEX_HEAP_PACK_DQWORDS++;

            return idx.index;
        }


        /// <summary>
        /// indexHeap selects the pack and indexElement the slot. An indexHeap outside the list
        /// throws ArgumentOutOfRangeException, and an indexElement outside the array throws
        /// IndexOutOfRangeException. The value is stored as given: nothing here limits it to the
        /// element's width.
        /// </summary>
        public void SetDoubleQWordInPack(int indexHeap, int indexElement, System.Numerics.BigInteger value)
        {
            objectsPackDoubleQWordS[indexHeap][indexElement] = value;
        }
        public System.Numerics.BigInteger GetDoubleQWordInPack(int indexHeap, int indexElement)
        {
            return objectsPackDoubleQWordS[indexHeap][indexElement];
        }



        /// <summary>
        /// Same indexing, exceptions and unchecked width as SetDoubleQWordInPack, applied to the
        /// word list.
        /// </summary>
        public void SetWordInPack(int indexHeap, int indexElement, System.Numerics.BigInteger value)
        {

            objectsPackWords[indexHeap][indexElement] = value;
        }
        public System.Numerics.BigInteger GetWordInPack(int indexHeap, int indexElement)
        {
            return objectsPackWords[indexHeap][indexElement];
        }

        public void SetQWordInPack(int indexHeap, int indexElement, System.Numerics.BigInteger value)
        {
            objectsPackQWords[indexHeap][indexElement] = value;
        }
        public System.Numerics.BigInteger GetQWordInPack(int indexHeap, int indexElement)
        {
            return objectsPackQWords[indexHeap][indexElement];
        }


        public void SetDWordInPack(int indexHeap, int indexElement, System.Numerics.BigInteger value)
        {
            objectsPackDWords[indexHeap][indexElement] = value;
        }
        public System.Numerics.BigInteger GetDWordInPack(int indexHeap, int indexElement)
        {
            return objectsPackDWords[indexHeap][indexElement];
        }


        /// <summary>
        /// Byte packs live in their own list, so a number returned by AllocateWordsPack or
        /// AllocateDWordsPack does not address a byte pack.
        /// </summary>
        public void SetByteInPack(int indexHeap, int indexElement, System.Numerics.BigInteger value)
        {
            objectsPackBytes[indexHeap][indexElement] = value;
        }
        public System.Numerics.BigInteger GetByteInPack(int indexHeap, int indexElement)
        {
            return objectsPackBytes[indexHeap][indexElement];
        }

        /// <summary>
        /// index is the number AllocateDoublePack returned. Doubles and floats keep separate
        /// counters, so index 0 here and index 0 in the float list are different packs.
        /// </summary>
        public void SetDoubleInPack(int index, int indexELement, double value)
        {

            objectsPackDouble[index][indexELement] = value;
        }
        public double GetDoubleInPack(int indexHeap, int indexElement)
        {
            return objectsPackDouble[indexHeap][indexElement];
        }

        public void SetFloatInPack(int index, int indexELement, float value)
        {

            objectsPackFloat[index][indexELement] = value;
        }
        /// <summary>
        /// Reads from the float list only, using the number AllocateFloatPack returned.
        /// </summary>
        public float GetFLoatInPack(int indexHeap, int indexElement)
        {
            return objectsPackFloat[indexHeap][indexElement];
        }



    }
}
