/*
 * Models CPU registers as BigInteger values linked into a graph of enclosing and enclosed
 * registers, plus a stack that mirrors an 8087-style register file. The second constructor links a
 * new register under the registers it is part of. Writing valor then pushes masked bits down to
 * enclosed registers and merges the written bits up into enclosing ones, with a static flag that
 * stops the upward merge from writing back down. At construction each register also reserves typed
 * packs in HEAP (bytes, words, dwords, qwords, floats, doubles and, from 128 bits up, double
 * qwords), and the Get/Set accessors reach those packs by index. Stack8087 keeps a fixed
 * BigDecimal array and copies up to eight top entries into ST0 to ST7 after each push or pop.
 */
using ExtendedNumerics;
using ProjetoEstudosAssembly.Main.Adress_Modes;
using ProjetoEstudosAssembly.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using static ProjetoEstudosAssembly.Main.Register;

namespace ProjetoEstudosAssembly.Main
{
    public class Register
    {
        public const int TYPE_REGISTER_ORIGINAL = 0;
        public const int TYPE_MEMORY = 1;
        public const int bit8 = 8;
        public const int bit16 = 16;
        public const int bit32 = 32;
        public long endereco;
        /// <summary>
        /// Registers this one is part of, filled only by the second constructor; each write to
        /// valor merges this register's bits into each of them according to their width.
        /// </summary>
        private List<Register> registradoresSuperiores = new List<Register>();
        /// <summary>
        /// Registers that are part of this one; a register is added here when it is built with this
        /// one among its enclosing registers, and each direct write to valor overwrites their
        /// stored bits.
        /// </summary>
        private List<Register> registradoresInferiores = new List<Register>();
        /// <summary>
        /// True while a sub-register's write is being merged upward, so the enclosing registers
        /// do not write back down over the sub-register's own value.
        /// </summary>
        private static bool propagandoParaCima = false;
        /// <summary>
        /// Set from the name in the constructors; isHigh makes the downward copy shift right by 8
        /// and the upward merge place the byte at bits 8 to 15, and an 8-bit register with neither
        /// flag set merges nothing upward.
        /// </summary>
        private bool isHigh = false;
        private bool isLow = false;
        public int TYPE = TYPE_REGISTER_ORIGINAL;
        /// <summary>
        /// These defaults are replaced in both constructors by the width divided by each element
        /// size.
        /// </summary>
        public int qtdBytesPack = 8;
        public int qtdWordsPack = 4;
        public int qtdDWordsPack = 2;
        public int qtdQWordsPack = 1;
        public int qtdDoubleQuadWordsPack = 1;
        public int qtdFloatsPack = 2;
        public int qtdDoublePack = 2;
        public string Name { set; get; }
        public long adress = 0;
        public int qtdBitsDoRegister;
        /// <summary>
        /// Both widths start equal; the downward copy masks with qtdBitsDoRegisterOriginal, while
        /// the upward merge picks its branch by qtdBitsDoRegister on both sides.
        /// </summary>
        public int qtdBitsDoRegisterOriginal;

        unsafe public BigInteger* __ptr_valor = null;
        BigInteger __valor = 0;
        public virtual unsafe BigInteger valor
        {
            get { return __valor;  }
            set { __valor = value;
                fixed (BigInteger* ptr = &__valor)
                {
                    __ptr_valor = ptr;
                }
                // A direct write keeps each sub-register in step: AX takes the low 16 bits, AL the
                // low 8 and AH bits 8 to 15.
                if (!propagandoParaCima)
                {
                    foreach (Register inferior in registradoresInferiores)
                    {
                        // Example: writing 0x12345678 to a register with AX, AL and AH below it
                        // stores 0x5678 in AX, 0x78 in AL and 0x56 in AH. Writing -1 stores 0xFFFF
                        // in a 16-bit one, since BigInteger AND with a positive mask yields the
                        // two's complement bits as a non-negative value. The field is set
                        // directly, so the enclosed register's setter and its own propagation do
                        // not run.
                        BigInteger bits = inferior.isHigh ? value >> 8 : value;
                        inferior.__valor = bits & ((BigInteger.One << inferior.qtdBitsDoRegisterOriginal) - 1);
                    }
                }
                // The previous flag value is saved and restored at the end rather than cleared, so
                // in a chain such as AL to AX to EAX the flag stays set until the outermost write
                // returns.
                bool anterior = propagandoParaCima;
                propagandoParaCima = true;
                if (registradoresSuperiores.Count > 0 )
                {
                    // Only 8-bit and 16-bit registers merge upward; a register of any other width
                    // leaves its enclosing registers as they are.
                    if ( qtdBitsDoRegister == 8)
                    {
                        if (isHigh)
                        {
                            for (int r = 0; r < registradoresSuperiores.Count; r++)
                            {
                                if ( registradoresSuperiores[r].qtdBitsDoRegister == 16 )
                                {
                                    // The Utils mask is applied to the enclosing value, then the
                                    // low byte of this value is ORed in at bits 8 to 15, so AH =
                                    // 0x1AB contributes 0xAB00. Assigning through valor runs the
                                    // enclosing setter, which, with the flag set, skips pushing
                                    // down and merges further up.
                                    BigInteger T = Utils.mascaraTo16BitsFrom8BitsHIGH & registradoresSuperiores[r].valor; // zeros
                                    T = T | ((valor & 0xFF) << 8);
                                    registradoresSuperiores[r].valor = T;
                                } else
                                if (registradoresSuperiores[r].qtdBitsDoRegister == 32)
                                {
                                    BigInteger T = Utils.mascaraTo32BitsFrom8BitsHIGH & registradoresSuperiores[r].valor; // zeros
                                    T = T | ((valor & 0xFF) << 8);
                                    registradoresSuperiores[r].valor = T;
                                }
                            }
                        } else
                        if (isLow)
                        {
                            for (int r = 0; r < registradoresSuperiores.Count; r++)
                            {
                                if (registradoresSuperiores[r].qtdBitsDoRegister == 16)
                                {
                                    BigInteger T = Utils.mascaraTo16BitsFrom8BitsLOW & registradoresSuperiores[r].valor; // zeros
                                    // Only the low 8 bits go in; the sub-register keeps its own
                                    // value, negative or not.
                                    T = T | (valor & 0xFF);
                                    registradoresSuperiores[r].valor = T;
                                }
                                else
                                if (registradoresSuperiores[r].qtdBitsDoRegister == 32)
                                {
                                    BigInteger T = Utils.mascaraTo32BitsFrom8BitsLOW & registradoresSuperiores[r].valor; // zeros
                                    T = T | (valor & 0xFF);
                                    registradoresSuperiores[r].valor = T;
                                }
                            }
                        }
                    } else
                    if (qtdBitsDoRegister == 16)
                    {
                        // A 16-bit register merges only into 32-bit enclosing registers and only
                        // its low 16 bits: AX = 0x12345 puts 0x2345 into the low half of EAX.
                        for (int r = 0; r < registradoresSuperiores.Count; r++)
                        {
                            if (registradoresSuperiores[r].qtdBitsDoRegister == 32)
                            {
                                BigInteger T = Utils.mascaraTo32BitsFrom16BitsLOW & registradoresSuperiores[r].valor; // zeros
                                T = T | (valor & 0xFFFF);
                                registradoresSuperiores[r].valor = T;
                            }
                        }
                    }
                }
                propagandoParaCima = anterior;
            }
        }
        virtual
        public BigInteger GetValor()
        {
            return valor;
        }

        public unsafe Register(string name, int qtdBitsRegistrador)
        {
            // The name is searched for the substrings H and L, and H is tested first, so a name
            // holding both counts as high.
            if ( name.Contains("H"))
            {
                isHigh = true;
            } else
            if (name.Contains("L"))
            {
                isLow = true; 
            }
            // Counts are integer divisions of the width, so element sizes above the width give
            // zero: 32 bits yields 4 bytes, 2 words, 1 dword, 1 float and no qwords, doubles or
            // double qwords; 128 bits yields 16 bytes, 8 words, 4 dwords, 2 qwords, 1 double
            // qword, 4 floats and 2 doubles.
            qtdBytesPack = qtdBitsRegistrador / 8;
            qtdWordsPack = qtdBitsRegistrador / 16;
            qtdDWordsPack = qtdBitsRegistrador / 32;
            qtdQWordsPack = qtdBitsRegistrador / 64;
            
            qtdDoubleQuadWordsPack = qtdBitsRegistrador / 128;

            qtdFloatsPack = qtdBitsRegistrador / 32;
            qtdDoublePack = qtdBitsRegistrador / 64;

            Name = name;
            // This write runs the setter before the width is set and while no links exist, so it
            // only zeroes this register's own field.
            valor = 0;
            qtdBitsDoRegister = qtdBitsRegistrador;
            qtdBitsDoRegisterOriginal = qtdBitsRegistrador;

            BigInteger temp = valor;
            __ptr_valor = &temp;

            pack = new byte[qtdBytesPack];
            // Each pack is reserved in HEAP under the register's name and only the returned index
            // is kept; every Get/Set accessor below reaches its pack through these indexes.
            indexHEAP_PACK_BYTES = HEAP.instance().AllocatePackBytes(Name, qtdBytesPack);
            indexHEAP_PACK_de_DOUBLES = HEAP.instance().AllocateDoublePack(Name, qtdDoublePack);
            indexHEAP_PACK_de_FLOATS = HEAP.instance().AllocateFloatPack(Name, qtdFloatsPack);
            indexHEAP_PACK_de_WORDS = HEAP.instance().AllocateWordsPack(Name, qtdWordsPack);
            indexHEAP_PACK_de_DWORDS = HEAP.instance().AllocateDWordsPack(Name, qtdDWordsPack);
            indexHEAP_PACK_de_QWORDS = HEAP.instance().AllocateQWordsPack(Name, qtdQWordsPack);
            // A double-qword pack is reserved only from 128 bits up; below that the index keeps
            // its default of 0.
            if (qtdDoubleQuadWordsPack > 0)
                indexHEAP_PACK_de_DOUBLE_QWORDS = HEAP.instance().AllocateDoubleQWordsPack(Name, qtdDoubleQuadWordsPack);
        }

        /// <summary>
        /// Builds a register that is part of each register in regSup and links both ways, so writes
        /// flow between them through the valor setter.
        /// </summary>
        public unsafe Register(string name, int qtdBitsRegistrador, params Register[] regSup)
        {
            if (name.Contains("H"))
            {
                isHigh = true;
            }
            else
            if (name.Contains("L"))
            {
                isLow = true;
            }
            qtdBytesPack = qtdBitsRegistrador / 8;
            qtdWordsPack = qtdBitsRegistrador / 16;
            qtdDWordsPack = qtdBitsRegistrador / 32;
            qtdQWordsPack = qtdBitsRegistrador / 64;

            qtdDoubleQuadWordsPack = qtdBitsRegistrador / 128;

            qtdFloatsPack = qtdBitsRegistrador / 32;
            qtdDoublePack = qtdBitsRegistrador / 64;

            Name = name;
            // Zeroing happens before the links are added, so creating a sub-register does not
            // clear bits in registers that already hold values.
            valor = 0;
            qtdBitsDoRegister = qtdBitsRegistrador;
            qtdBitsDoRegisterOriginal = qtdBitsRegistrador;

            registradoresSuperiores.AddRange(regSup);
            foreach (Register superior in regSup)
                superior.registradoresInferiores.Add(this);

            BigInteger temp = valor;
            __ptr_valor = &temp;

            pack = new byte[qtdBytesPack];
            indexHEAP_PACK_BYTES = HEAP.instance().AllocatePackBytes(Name, qtdBytesPack);
            indexHEAP_PACK_de_DOUBLES = HEAP.instance().AllocateDoublePack(Name, qtdDoublePack);
            indexHEAP_PACK_de_FLOATS = HEAP.instance().AllocateFloatPack(Name, qtdFloatsPack);
            indexHEAP_PACK_de_WORDS = HEAP.instance().AllocateWordsPack(Name, qtdWordsPack);
            indexHEAP_PACK_de_DWORDS = HEAP.instance().AllocateDWordsPack(Name, qtdDWordsPack);
            indexHEAP_PACK_de_QWORDS = HEAP.instance().AllocateQWordsPack(Name, qtdQWordsPack);
            if (qtdDoubleQuadWordsPack > 0)
                indexHEAP_PACK_de_DOUBLE_QWORDS = HEAP.instance().AllocateDoubleQWordsPack(Name, qtdDoubleQuadWordsPack);
        }

        /// <summary>
        /// Shared by all registers: the next free address in VM.memory handed out by
        /// InitiMemoryToRegister.
        /// </summary>
        static int HEAP_address = 2000;
        /// <summary>
        /// Reserves width/8 zeroed bytes of VM.memory for this register: the first 32-bit call gets
        /// addresses 2000 to 2003 and moves the shared counter to 2004. VM.memory is created with
        /// 20000 bytes on first use, so a reservation past that size throws an index error.
        /// </summary>
        private void InitiMemoryToRegister(int qtdBitsRegistrador)
        {
            adress    = HEAP_address;
            if (VM.memory == null)
            {
                VM.memory = new byte[20000];
            }
            for (int k = 0; k < qtdBitsRegistrador / 8; k++)
            {
                VM.memory[adress++] = 0;
            }

            adress = HEAP_address;
            HEAP_address += qtdBitsRegistrador / 8;
        }

        public long valorMemory
        {
            get
            {
                // Reads width/8 bytes from adress, low byte first, with no sign extension: bytes
                // 0xFF, 0xFF of a 16-bit register read back as 65535, not -1.
                long valor = 0, pot = 1;
                long end = adress;
                for (int k = 0; k < qtdBitsDoRegister / 8; k++)
                {
                    valor += VM.memory[end++] * pot;
                    pot *= 256;
                }
                return valor;
            }
            set
            {
                long end = adress;
                for (int k = 0; k < qtdBitsDoRegister / 8; k++)
                {
                    // Two's complement bytes, low byte first.
                    VM.memory[end++] = (byte) (value & 0xFF);
                    value >>= 8;
                }
            }
        }

        /// <summary>
        /// Local copy of the byte pack; only SetByte writes it, and the getters read HEAP instead.
        /// </summary>
        public byte[] pack { set; get; }

        /// <summary>
        /// Each accessor passes the stored HEAP index and the element index on to HEAP; range
        /// checks and sign handling happen there.
        /// </summary>
        public virtual BigInteger GetByte(int index)
        {
            return HEAP.instance().GetByteInPack(indexHEAP_PACK_BYTES, index);
        }
        public virtual BigInteger GetWord(int index)
        {
            return HEAP.instance().GetWordInPack(indexHEAP_PACK_de_WORDS, index);
        }
        public virtual BigInteger GetQWord(int index)
        {
            return HEAP.instance().GetQWordInPack(indexHEAP_PACK_de_QWORDS, index);
        }

        public virtual int GetDWord(int index)
        {
            return (int)HEAP.instance().GetDWordInPack(indexHEAP_PACK_de_DWORDS, index);
        }

        public virtual float GetFloat(int index)
        {
            return HEAP.instance().GetFLoatInPack(indexHEAP_PACK_de_FLOATS, index);
        }
        public virtual double GetDouble(int index)
        {
            return HEAP.instance().GetDoubleInPack(indexHEAP_PACK_de_DOUBLES, index);
        }
        /// <summary>
        /// The Signed getters make the same HEAP calls as the plain ones, so signed and plain reads
        /// return the same value.
        /// </summary>
        public virtual BigInteger GetByteSigned(int index)
        {
            return HEAP.instance().GetByteInPack(indexHEAP_PACK_BYTES, index);
        }
        public virtual BigInteger GetWordSigned(int index)
        {
            return HEAP.instance().GetWordInPack(indexHEAP_PACK_de_WORDS, index);
        }
        public virtual BigInteger GetDWordSigned(int index)
        {
            return HEAP.instance().GetDWordInPack(indexHEAP_PACK_de_DWORDS, index);
        }
        public virtual BigInteger GetQWordSigned(int index)
        {
            return HEAP.instance().GetQWordInPack(indexHEAP_PACK_de_QWORDS, index);
        }
        public virtual void SetByte(int indexByte, BigInteger value)
        {
            HEAP.instance().SetByteInPack(indexHEAP_PACK_BYTES, indexByte, value);

            // Positive values go through a byte cast, zero and negatives through sbyte first: -20
            // becomes 236 in pack. BigInteger's explicit conversions throw OverflowException
            // outside 0 to 255 or -128 to 127, so such values fail here after HEAP has already
            // been written.
            if (value > 0)
                pack[indexByte] = (byte)value;
            else
                pack[indexByte] = (byte)((sbyte)value);
        }

        public virtual void SetWord(int index, BigInteger valor)
        {
            HEAP.instance().SetWordInPack(indexHEAP_PACK_de_WORDS, index, valor);
        }
        public virtual void SetDWordSigned(int indexDWord, BigInteger valor)
        {
            HEAP.instance().SetDWordInPack(indexHEAP_PACK_de_DWORDS, indexDWord, valor);
        }
        public virtual void SetWordSigned(int index, BigInteger valor)
        {
            HEAP.instance().SetWordInPack(indexHEAP_PACK_de_WORDS, index, valor);
        }
        public virtual void SetQWordSigned(int indexQWord, BigInteger valor)
        {
            HEAP.instance().SetQWordInPack(indexHEAP_PACK_de_QWORDS, indexQWord, valor);
        }
        /// <summary>
        /// Both double-qword setters use the same index, which is reserved only for registers of at
        /// least 128 bits.
        /// </summary>
        public virtual void SetDQwordSigned(int index, BigInteger value)
        {
            HEAP.instance().SetDoubleQWordInPack(indexHEAP_PACK_de_DOUBLE_QWORDS, index, value);
        }

        public virtual void SetDWord(int indexDWord, int valor)
        {
            HEAP.instance().SetDWordInPack(indexHEAP_PACK_de_DWORDS, indexDWord, valor);
        }

        public virtual void SetQWord(int indexQWord, long valor)
        {
            HEAP.instance().SetQWordInPack(indexHEAP_PACK_de_QWORDS, indexQWord, valor);
        }
        public virtual void SetQWord(int indexQWord, BigInteger valor)
        {
            HEAP.instance().SetQWordInPack(indexHEAP_PACK_de_QWORDS, indexQWord, valor);
        }
        public virtual void SetFloat(int indexFloat, float value)
        {
            HEAP.instance().SetFloatInPack(indexHEAP_PACK_de_FLOATS, indexFloat, value);
        }
        public virtual void SetDouble(int indexDouble, double value)
        {
            HEAP.instance().SetDoubleInPack(indexHEAP_PACK_de_DOUBLES, indexDouble, value);
        }
        public virtual BigInteger GetDQword(int index)
        {
            return HEAP.instance().GetDoubleQWordInPack(indexHEAP_PACK_de_DOUBLE_QWORDS,index);
        }
        public virtual void SetDQword(int index, BigInteger value)
        {
            HEAP.instance().SetDoubleQWordInPack(indexHEAP_PACK_de_DOUBLE_QWORDS, index, value);
        }
        /// <summary>
        /// Set once by the constructors from HEAP's allocation calls.
        /// </summary>
        int indexHEAP_PACK_BYTES, indexHEAP_PACK_de_DOUBLES, indexHEAP_PACK_de_FLOATS, indexHEAP_PACK_de_WORDS, indexHEAP_PACK_de_DWORDS, indexHEAP_PACK_de_QWORDS, indexHEAP_PACK_de_DOUBLE_QWORDS;

        public override string ToString()
        {
            return Name;
        }

        public class Testes : parser.SuiteClasseTestes
        {
            public Testes() : base("testes classe Register")
            {
            }

            /// <summary>
            /// Manual check: writes -20 into xmm0 as qword, byte, dword and word and prints the
            /// value read back each time, with Console.ReadLine waiting for Enter between steps.
            /// The VM is reinitialised before each step except the last, word one.
            /// </summary>
            public void TestesWordSigned(AssercaoSuiteClasse assercao)
            {
                {
                    int V = -20;

                    VM.Inst().InitMaquinaVirtual();
                    VM.Inst().xmm0.SetQWordSigned(0, V);
                    BigInteger r = VM.Inst().xmm0.GetQWordSigned(0);
                    Console.WriteLine("inicio:  " + V);
                    Console.WriteLine("termino: " + r);
                    Console.WriteLine("Pressione enter para encerrar este teste nao automatizado");

                    VM.Inst().InitMaquinaVirtual();
                    VM.Inst().xmm0.SetByte(0, V);
                    r = VM.Inst().xmm0.GetByteSigned(0);
                    Console.WriteLine("byte  inicio:  " + V);
                    Console.WriteLine("      termino: " + r);
                    Console.WriteLine("Pressione enter para encerrar este teste nao automatizado");
                    Console.ReadLine();

                    VM.Inst().InitMaquinaVirtual();
                    VM.Inst().xmm0.SetDWordSigned(0, V);
                    r = VM.Inst().xmm0.GetDWordSigned(0);
                    Console.WriteLine("dword inicio:  " + V);
                    Console.WriteLine("      termino: " + r);
                    Console.WriteLine("Pressione enter para encerrar este teste nao automatizado");
                    Console.ReadLine();

                    VM.Inst().xmm0.SetWordSigned(0, V);
                    int v16 = (int)VM.Inst().xmm0.GetWordSigned(0);
                    Console.WriteLine("word: inicio:  " + V);
                    Console.WriteLine("      termino: " + v16);
                    Console.WriteLine("");
                    Console.ReadLine();
                }
            }
        }
    }

    /// <summary>
    /// Value stack for FPU emulation: pointerStack is both the number of stored values and the
    /// index of the next free slot.
    /// </summary>
    public class Stack8087
    {
        public BigDecimal[] stack;
        public int GetQtdValues()
        {
            return pointerStack;
        }
        /// <summary>
        /// On an empty stack it returns the value in slot 0 without moving the pointer or
        /// refreshing the ST registers.
        /// </summary>
        public BigDecimal Pop()
        {
            if (pointerStack > 0 )
            {
                // After popping, ST registers are refreshed from the rest, so ST0 shows the new top.
                BigDecimal n = stack[--pointerStack];;
                SetRegistersFPU();
                return n; 
            } else
                return stack[pointerStack]; 
        }
        public void Push(BigDecimal n)
        {
            // Pushing when every slot of the array is used throws IndexOutOfRangeException.
            stack[pointerStack++] = n;
            SetRegistersFPU();
        }
        /// <summary>
        /// Writes the slot at pointerStack, one above the top value, without moving the pointer or
        /// refreshing ST0 to ST7; Peek reads that same slot, not the last pushed value.
        /// </summary>
        public void PushPeek(BigDecimal n)
        {
            stack[pointerStack] = n;
        }
        public BigDecimal Peek()
        {
            return stack[pointerStack];
        }

        public int pointerStack = 0;
        public Stack8087(int size)
        {
            pointerStack = 0;
            stack = new BigDecimal[size];
        }
        /// <summary>
        /// Maps the top value to ST0 and each deeper one to the next ST register, up to ST7: with
        /// a, b, c pushed, ST0 = c, ST1 = b and ST2 = a. ST registers beyond the current depth keep
        /// whatever they held before.
        /// </summary>
        private void SetRegistersFPU()
        {
            if (pointerStack - 1 >= 0)
                VM.Inst().ST0.valor8087 = stack[pointerStack - 1];
            if (pointerStack - 1 - 1 >= 0)
                VM.Inst().ST1.valor8087 = stack[(pointerStack - 1) - 1];
            if (pointerStack - 1 - 2 >= 0)
                VM.Inst().ST2.valor8087 = stack[(pointerStack - 1) - 2];
            if (pointerStack - 1 - 3 >= 0)
                VM.Inst().ST3.valor8087 = stack[(pointerStack - 1) - 3];
            if (pointerStack - 1 - 4 >= 0)
                VM.Inst().ST4.valor8087 = stack[(pointerStack - 1) - 4];
            if (pointerStack - 1 - 5 >= 0)
                VM.Inst().ST5.valor8087 = stack[(pointerStack - 1) - 5];
            if (pointerStack - 1 - 6 >= 0)
                VM.Inst().ST6.valor8087 = stack[(pointerStack - 1) - 6];
            if (pointerStack - 1 - 7 >= 0)
                VM.Inst().ST7.valor8087 = stack[(pointerStack - 1) - 7];
        }
    }
}
