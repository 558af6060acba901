/*
 * Fixed-capacity stack of longs: Push stores at PointerStack and then raises it, Pop lowers it and
 * then reads; going past either end throws from the array index.
 */
using System.Collections.Generic;

namespace ProjetoEstudosAssembly.Main
{
    public class Stack
    {
        long[] dataStack;

        int PointerStack = 0;

        public Stack(int capacity)
        {
            dataStack = new long[capacity];
        }
        public void Clean()
        {
            // Zeroes every slot but leaves PointerStack unchanged.
            dataStack = new long[dataStack.Length];
        }
        public long Pop()
        {
            return dataStack[--PointerStack];
        }
        public void Push(long value)
        {
            dataStack[PointerStack++] = value;
        }
    }

}
