/*
 * Static system-call handlers, each taking its arguments as params Register[] and reading them by
 * position. Text and numbers come from the registers through UtilFunctionsAUXtoCall_SYSFunctions.
 * Results are written to the memory address held in a register's valor through Utils, or go to the
 * console. Two pieces of static state are shared: rnd for the random letter and color calls, and
 * fileToRead, which OpenFile must set before ReadByte or CloseFile use it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using ProjetoEstudosAssembly.Main.macro_functions;
using static ProjetoEstudosAssembly.Main.VM;
using System.Numerics;
using System.Linq;

namespace ProjetoEstudosAssembly.libraries.macro_functions.library_Call_SYS
{
    public class functionsLibrary
    {
        /// <summary>
        /// One generator is shared by CallSYS_WriteRandomChar and CAllSYS_SetColor, so successive
        /// calls draw from a single sequence. The Generate methods create their own instance each
        /// time instead.
        /// </summary>
        private static Random rnd = new Random();

        /// <summary>
        /// reg[0] supplies text, which is trimmed of spaces and parsed as a 32-bit int, for example
        /// " 42 " becomes 42. The value is stored as a dword at reg[1].valor. int.Parse throws on
        /// non-numeric text or on values outside the int range.
        /// </summary>
        public static void CallSYS_parserInt(params Register[] reg) {
            int v0 = int.Parse( UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter(reg[0]).Trim(new char[]{' '} ));
            Utils.FromDWordToMemory((BigInteger)v0, (long)reg[1].valor);
        }

        public static void CallSYS_WriteRandomChar(params Register[] reg) {
            // The array holds 26 letters, so rnd.Next(26) yields an index from 0 to 25, always
            // within bounds.
            char[] setOfLetters = new char[]{ 'a','b','c','d','e','f','g','h','i','j','k','l','m',
            'n','o','p','q','r','s','t','u','v','x','y','w','z' };
            Console.Write( setOfLetters[rnd.Next(setOfLetters.Length)] );
        }

        public static void CAllSYS_SetColor(params Register[] reg) {
            List<ConsoleColor> colors = new List<ConsoleColor>();
            colors.Add(ConsoleColor.Green);
            colors.Add(ConsoleColor.Red);
            colors.Add(ConsoleColor.Cyan);
            colors.Add(ConsoleColor.Yellow);
            colors.Add(ConsoleColor.Blue);
            colors.Add(ConsoleColor.White);
            colors.Add(ConsoleColor.DarkBlue);
            colors.Add(ConsoleColor.DarkCyan);

            // Next(8) gives 0 to 7, one index per listed color. The chosen color stays in effect
            // for all later console output.
            int v0 = rnd.Next( colors.Count );
            Console.ForegroundColor = colors[v0];

        }
        public static void CallSYS_parserInt16Bits(params Register[] reg) {
            int v0 = int.Parse( UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter(reg[0]).Trim(new char[]{' '} ));
            Utils.FromWordToMemory((BigInteger)v0, reg[1].valor);
        }

        /// <summary>
        /// Writes without a line break, unlike CallSYS_PromptPrintText, which ends the line.
        /// </summary>
        public static void CallSYS_write(params Register[] reg)
        {
            Console.Write(UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter(reg[0]));
        }

        public static void CallSYS_BreakLine(params Register[] reg) {
            Console.WriteLine();
            
        }

        //funcao de teste
        public static void CallSYS_HelloWorld(params Register[] reg)
        {
            Console.WriteLine("hello world!");
        }
        
        public static void CallSYS_PromptENTERPause(params Register[] reg) {
            Console.Write("PRESS ENTER to continue");
            Console.ReadLine();
        }

        public static void CallSYS_PromptPrintText(params Register[] reg)
        {
            Console.WriteLine(UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter(reg[0]));
        }
        public static void CallSYS_PromptPrintInteger(params Register[] reg)
        {
            Console.Write(UtilFunctionsAUXtoCall_SYSFunctions.ExtractIntegerInMemory(reg[0]));
        }

        public static void CallSYS_PromptPrintByte(params Register[] reg) {
            Console.Write(UtilFunctionsAUXtoCall_SYSFunctions.ExtractNumber8BtisInMemory(reg[0]));
        }
        public static void CallSYS_PromptPrintWord(params Register[] reg) {
            Console.Write(UtilFunctionsAUXtoCall_SYSFunctions.ExtractWordInMemory(reg[0]));
        }
        public static void CallSYS_PromptPrintDouble(params Register[] reg) {
            Console.Write( UtilFunctionsAUXtoCall_SYSFunctions.ExtractDoubleNumberInMemory(reg[0]) );
        }

        public static void CallSYS_PromptPrintFloat(params Register[] reg) {
            Console.Write(UtilFunctionsAUXtoCall_SYSFunctions.ExtractFloatNumberInMemory(reg[0]) );
        }

        /// <summary>
        /// The loop bound is the pack count held by reg[0] itself, and each value is followed by a
        /// space, so two doubles 1.5 and 2 print "1.5 2 ".
        /// </summary>
        public static void CallSYS_PromptPrintPackDouble(params Register[] reg) {
            for(int i =0; i < reg[0].qtdDoublePack;i++)
                Console.Write(reg[0].GetDouble(i).ToString() + " ");
        }
        public static void CallSYS_PromptPrintPackFloat(params Register[] reg) {
            for(int i =0; i < reg[0].qtdFloatsPack;i++)
                Console.Write(reg[0].GetFloat(i).ToString() + " ");
        }

        public static void CallSYS_PromptPrintPackWords(params Register[] reg) {
            for(int i =0; i < reg[0].qtdWordsPack;i++)
                Console.Write(reg[0].GetWordSigned(i).ToString() + " ");
        }
        public static void CallSYS_PromptPrintPackDWords(params Register[] reg)
        {
            for (int i = 0; i < reg[0].qtdDWordsPack; i++)
                Console.Write(reg[0].GetDWordSigned(i).ToString() + " ");
        }
        public static void CallSYS_PromptPrintPackQDWords(params Register[] reg) {
            for(int i =0; i < reg[0].qtdQWordsPack;i++)
                Console.Write(reg[0].GetQWordSigned(i).ToString() + " ");
        }
        public static void CallSYS_PromptPrintPackByte(params Register[] reg)
        {
            for (int i = 0; i < reg[0].qtdBytesPack; i++)
                Console.Write(reg[0].GetByteSigned(i).ToString() + " ");
        }

        public static void CallSYS_PromptPrintChar(params Register[] reg) {
            Console.Write(UtilFunctionsAUXtoCall_SYSFunctions.ExtractCharNumberInMemory(reg[0]));
        }

        /// <summary>
        /// regs[0].valor, cast to int, is the exclusive upper bound, so 10 gives 0 to 9. A negative
        /// bound makes Random.Next throw. The result is stored as a dword at regs[1].valor.
        /// </summary>
        public static void GenerateAInteger(params Register[] regs) {
            Random rnd2 = new Random();
            Utils.FromDWordToMemory((BigInteger)rnd2.Next( (int)regs[0].valor), (long)regs[1].valor);
        }

        /// <summary>
        /// The lower bound is inclusive and the upper exclusive, so 1 and 7 give 1 to 6. Next
        /// throws if the first bound exceeds the second. The destination address is in regs[2].
        /// </summary>
        public static void GenerateAIntegerBetweenLimits(params Register[] regs) {
            Random rnd2 = new Random();
            Utils.FromDWordToMemory((BigInteger)rnd2.Next( (int)regs[0].valor, (int)regs[1].valor), (long)regs[2].valor );
        }

        /// <summary>
        /// NextDouble returns a value in [0, 1), stored as a double at regs[0].valor.
        /// </summary>
        public static void GenerateADouble(params Register[] regs) {
            Random rnd2 = new Random();
            Utils.FromNumberDOUBLEToMemory( rnd2.NextDouble(), regs[0].valor );
        }

        /// <summary>
        /// Holds the file between calls: it is set by OpenFile, read by ReadByte and released by
        /// CloseFile.
        /// </summary>
        private static FileStream fileToRead;

        /// <summary>
        /// OpenOrCreate creates an empty file when the path is missing, so a following ReadByte
        /// immediately reaches the end of the stream.
        /// </summary>
        public static void OpenFile(params Register[] regs) {
            fileToRead = new FileStream(
                UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter( regs[0] ),
                FileMode.OpenOrCreate);
        }
        public static void CloseFile(params Register[] regs) {
            fileToRead.Close();
        }

        public static void ReadByte(params Register[] regs) {
            // At end of stream FileStream.ReadByte returns -1, which the byte cast stores as 255.
            Utils.FromByteUnsignedToMemory((byte) fileToRead.ReadByte(), regs[0].valor );
        }

        public static void AppendFile(params Register[] regs) {
           // File.AppendText creates the file if it does not exist. Each call adds the regs[1]
           // text as one line.
           StreamWriter sw = File.AppendText(UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter( regs[0] ) );
           sw.WriteLine(UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter( regs[1] ) );

           sw.Close();
        }

        public static void ReadChar(params Register[] regs) {
            Console.Clear();
            
            // Console.ReadKey echoes the key, and the cast keeps only the low 8 bits of the
            // character.
            Utils.FromByteUnsignedToMemory((byte)Console.ReadKey().KeyChar, regs[0].valor);
        }

        public static void ReadLine(params Register[] regs) {
            Utils.FromStringToMemory(Console.ReadLine(), regs[0].valor);
        }
        public static void ReadLineNumber(params Register[] regs) {
            // short.Parse accepts only -32768 to 32767 and throws on other values or on
            // non-numeric input.
            short v0 = short.Parse(Console.ReadLine());
            Utils.FromWordToMemory((BigInteger)v0, (BigInteger)(long)regs[0].valor);
        }

        public static void Cls(params Register[] regs)
        {
            Console.Clear();
        }

        public static void CallSYS_PromptPrintTextInLocation(params Register[] reg)
        {
            // reg[0] is the column and reg[1] the row, following SetCursorPosition(left, top).
            // Positions outside the console buffer throw ArgumentOutOfRangeException.
            Console.SetCursorPosition( 
                UtilFunctionsAUXtoCall_SYSFunctions.ExtractIntegerInMemory(reg[0]),  
                UtilFunctionsAUXtoCall_SYSFunctions.ExtractIntegerInMemory(reg[1]) );
            Console.WriteLine(UtilFunctionsAUXtoCall_SYSFunctions.ExtractTextParameter(reg[2]));
        }
    }
}
