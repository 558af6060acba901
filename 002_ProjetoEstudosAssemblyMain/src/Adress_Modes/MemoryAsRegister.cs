/*
 * Treats a place in VM memory as a register operand. Execute turns the addressing mode and its
 * operand fields into an absolute address, and every read or write runs it before calling the VM
 * or Utils memory routines. The caller sets the mode in the constructor and assigns the operand
 * fields afterwards, and these are read afresh on each access. Element accessors add index times
 * the element size in bytes to that address, while valor moves qtdBitsDoRegister bits there.
 */
using ProjetoEstudosAssembly.Util;
using System;
using System.Numerics;

namespace ProjetoEstudosAssembly.Main.Adress_Modes
{
    public class MemoryAsRegister : Register
    {
        /// <summary>
        /// The constructor sets none of these. Modes 0 and 8 read regSegment and regOffset, modes 2
        /// to 5 and 8 read Base1, and modes 4 and 5 read Base2.
        /// </summary>
        public Register regSegment, regOffset, Base1, Base2;
        /// <summary>
        /// offset is the displacement added in modes 3, 5 and 8, and number is used as the whole
        /// address in mode 7.
        /// </summary>
        public int offset, number;
        /// <summary>
        /// Chooses the case in Execute. A value that matches no constant, such as 1, changes
        /// nothing, so the previous address stays.
        /// </summary>
        public int TYPE_REGISTER_MEMORY;
        public const int TYPE_MEMORY_20BITS = 0;
        public const int TYPE_REGISTER_BASE = 2;
        public const int TYPE_REGISTER_BASE_PLUS_NUMBER = 3;
        public const int TYPE_TWO_REGISTERS_BASE = 4;
        public const int TYPE_TWO_REGISTERS_BASE_PLUS_NUMBER = 5;
        public const int TYPE_REGISTER_ORIGINAL = 6;
        public const int TYPE_NUMBER_CONTANT = 7;
        public const int TYPE_20bits_PLUS_BASE_SEGMENT_PLUS_NUMEBER_OFFSET = 8;

        public override BigInteger valor
        {
            // Execute runs on every access, so a change to a base or segment register between
            // accesses moves the operand to the new address.
            get { Execute(); return VM.Inst().GetMemory(adress, qtdBitsDoRegister); }
            // Only the low 64 bits are kept, so a 32-bit value of 2^31 or more is stored as it is.
            set { Execute(); VM.Inst().SetMemory(adress, (long)(ulong)(value & ulong.MaxValue), qtdBitsDoRegister); }
        }
        /// <summary>
        /// Goes through the valor getter, so the address is also recomputed first.
        /// </summary>
        public override BigInteger GetValor()
        {
            return valor;
        }


        /// <summary>
        /// Recomputes before returning, so every accessor below works on the address for the
        /// current register contents.
        /// </summary>
        public virtual long GetAdress()
        {
            Execute();
            return adress;
        }
        /// <summary>
        /// The explicit BigInteger-to-long conversion throws OverflowException for a sum outside
        /// the long range.
        /// </summary>
        public virtual void SetAdress(BigInteger newAdress)
        {
            adress = (long)newAdress;
        }
        public MemoryAsRegister(String name, int qtdBitsRegistrador, int tYPE_REGISTER_MEMORY) : base(name, qtdBitsRegistrador)
        {
            TYPE_REGISTER_MEMORY = tYPE_REGISTER_MEMORY;
        }

        public void Execute()
        {
            switch (TYPE_REGISTER_MEMORY)
            {
                // Segment 0x1000 with offset 0x0010 gives 0x10010. If either register is null, the
                // address from the previous call is kept.
                case TYPE_MEMORY_20BITS:
                    if (regOffset != null && regSegment != null)
                    {
                        SetAdress((regSegment.valor * 16) + regOffset.valor);
                    }
                    break;
                case TYPE_REGISTER_BASE:
                    // A null Base1 is skipped here, while modes 3, 4, 5 and 8 read Base1 without
                    // this check.
                    if (Base1 != null)
                    {
                        SetAdress(Base1.valor);
                    }
                    break;
                case TYPE_REGISTER_BASE_PLUS_NUMBER:
                    // Base1 holding 0x200 with offset -4 gives 0x1FC.
                    SetAdress(Base1.valor + offset);
                    break;
                case TYPE_TWO_REGISTERS_BASE:
                    SetAdress(Base1.valor + Base2.valor);
                    break;
                case TYPE_TWO_REGISTERS_BASE_PLUS_NUMBER:
                    // Base1 0x100, Base2 0x20 and offset 8 give 0x128.
                    SetAdress(Base1.valor + Base2.valor + offset);
                    break;
                case TYPE_REGISTER_ORIGINAL:
                    // Mode 6 always addresses byte 0.
                    SetAdress(0);
                    break;
                case TYPE_NUMBER_CONTANT:
                    SetAdress(number);
                    break;
                case TYPE_20bits_PLUS_BASE_SEGMENT_PLUS_NUMEBER_OFFSET:
                    // Combines the segmented address with a base register and the displacement,
                    // e.g. segment 0x100, offset 0x10, base 0x4 and offset 2 give 0x1016.
                    BigInteger adress = ((regSegment.valor * 16) + regOffset.valor) + Base1.valor + offset;
                    SetAdress(adress);
                    break;
            }
        }
        public override void SetByte(int indexByte, BigInteger value)
        {
            // C# remainder keeps the sign of the dividend, so -1 stays -1 here and is stored in
            // its 8-bit two's-complement form, FFh.
            value = value % 256;
            Utils.FromByteSignedToMemory(value, GetAdress() + indexByte);
        }
        public override BigInteger GetByteSigned(int index)
        {
            return Utils.FromMemoryToByteSigned(GetAdress() + index);
        }
        public override BigInteger GetByte(int index)
        {
            return Utils.FromMemoryToByteUNSIGNED(GetAdress() + index);
        }
        /// <summary>
        /// Indexes count elements, not bytes: word index 3 is address + 6, and the dword, qword and
        /// 16-byte accessors scale by 4, 8 and 16 the same way.
        /// </summary>
        public override BigInteger GetWord(int index)
        {
            return Utils.FromMemoryToWord(GetAdress() + 2 * index);
        }
        public override BigInteger GetWordSigned(int index)
        {
            return Utils.FromMemoryToWordSigned(GetAdress() + 2 * index);
        }
        public override void SetWordSigned(int index, BigInteger valor)
        {
            Utils.FromWordToMemory(valor, GetAdress() + 2 * index);
        }
        /// <summary>
        /// The value is narrowed through uint to int, so a stored dword of 0xFFFFFFFF comes back as
        /// -1.
        /// </summary>
        public override int GetDWord(int index)
        {
            return (int)(uint)Utils.FromMemoryToDWord(GetAdress() + 4 * index);
        }
        public override void SetDWord(int indexDWord, int valor)
        {
            Utils.FromDWordToMemory(valor, GetAdress() + 4 * indexDWord);
        }
        public override BigInteger GetDWordSigned(int index)
        {
            return Utils.FromMemoryToDWordSigned(GetAdress() + 4 * index);
        }
        public override BigInteger GetQWord(int index)
        {
            return Utils.FromMemoryToQWord(GetAdress() + 8 * index);
        }
        public override BigInteger GetQWordSigned(int index)
        {
            return Utils.FromMemoryToQwordSigned(GetAdress() + 8 * index);
        }
        public override void SetQWord(int indexQWord, long valor)
        {
            Utils.FromQwordToMemory(valor, GetAdress() + 8 * indexQWord);
        }
        public override BigInteger GetDQword(int index)
        {
            return Utils.FromMemoryToDoubleQuadWord(GetAdress() + index * 16);
        }
        public override void SetDQword(int index, BigInteger value)
        {
            Utils.FromDoubleQWordToMemory(value, GetAdress() + index * 16);
        }
        /// <summary>
        /// Stores exactly as SetDQword does, so the signed and unsigned forms write the same bytes.
        /// </summary>
        public override void SetDQwordSigned(int index, BigInteger value)
        {
            Utils.FromDoubleQWordToMemory(value, GetAdress() + index * 16);
        }
        /// <summary>
        /// Float index 2 reads the 4 bytes at address + 8, and double indexes step by 8.
        /// </summary>
        public override float GetFloat(int index)
        {
            return Utils.FromMemoryToNumberFloat(GetAdress() + index * 4);
        }
        public override void SetFloat(int indexFloat, float value)
        {
            Utils.FromNumberFloatToMemory(value, GetAdress() + 4 * indexFloat);
        }
        public override double GetDouble(int index)
        {
            return Utils.FromMemoryToNumberDOUBLE(GetAdress() + 8 * index);
        }
        public override void SetDouble(int indexDouble, double value)
        {
            Utils.FromNumberDOUBLEToMemory(value, GetAdress() + 8 * indexDouble);
        }
    }
}
