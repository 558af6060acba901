/*
 * Turns the data definitions of an assembly source into bytes in the virtual machine's memory.
 * GetLabelDATA takes one source line and finds the directive (db, dw, dd, dq, .float, .double or a
 * quoted text) and the text after any label. It hands both to ProcessindOneTypeOfData, which
 * converts each item and writes it at adressSectionData + offsetData. It advances offsetData by
 * each item's size through the ref parameter, so the next line continues where this one stopped.
 * GetData converts one integer token, taking its base from a suffix. The nested Testes class
 * parses small sources through the shared VM and checks the label counts it records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ProjetoEstudosAssembly.Main;
using ProjetoEstudosAssembly.Util;
using parser;

namespace ProjetoEstudosAssembly.Main
{
	internal class ProcessingSectionDATA
	{
		/// <summary>
		/// Each test calls InitMaquinaVirtual and then Parser on the shared VM.Inst(), and checks
		/// the labels or dataLabels that parsing filled.
		/// </summary>
		public class Testes : SuiteClasseTestes
		{

			public Testes() : base("testes de definicao de dados")
			{

			}

			/// <summary>
			/// A line with no label must leave labels empty.
			/// </summary>
			public void TesteNegativoLabel(AssercaoSuiteClasse assercao)
			{
				List<string> lns = new List<string>();
				lns.Add("MOV ES:[DI],1");

				VM.Inst().InitMaquinaVirtual();
				VM.Inst().Parser(lns.ToArray());

				assercao.IsTrue(VM.Inst().labels.Count == 0, "teste de verificacao de nenhum labels de instrucao");
			}

			/// <summary>
			/// Labels sit on their own lines here; the test expects loop2, the second label, to
			/// carry ipAdress 1, the index of the instruction that follows it.
			/// </summary>
			public void TestesLabelsCodeDifrentesLinhas(AssercaoSuiteClasse assercao)
			{
				List<string> lns = new List<string>();
				lns.Add("loop1:");
				lns.Add("MOV AX,1");
				lns.Add("loop2:");
				lns.Add("MOV AX,2");

				VM.Inst().InitMaquinaVirtual();
				VM.Inst().Parser(lns.ToArray());

				assercao.IsTrue(VM.Inst().labels[1].ipAdress == 1, "teste de verificacao de labels de instrucao");
			}

			/// <summary>
			/// A char definition written straight after the colon, with no directive, must add
			/// exactly one data label.
			/// </summary>
			public void TesteCharDado(AssercaoSuiteClasse assercao)
			{
				List<string> lns = new List<string>();
				lns.Add("dadoChar1:'h'");
				lns.Add("MOV AX,1");

				VM.Inst().InitMaquinaVirtual();
				VM.Inst().Parser(lns.ToArray());

				assercao.IsTrue(VM.Inst().dataLabels.Count == 1);
			}

			/// <summary>
			/// Mixes a label alone on its line followed by its directive, a label and directive on
			/// one line, and code labels. Three data labels (dado1, dados2, dados3) and two code
			/// labels (start, end) are expected.
			/// </summary>
			public void TestesLinhasDeDefinicaoDiferentes(AssercaoSuiteClasse assercao)
			{
				List<string> lns = new List<string>();
				lns.Add("dado1:");
				lns.Add("db 0,1,2,3,4,5,6,7,8,9");
				lns.Add("dados2:");
				lns.Add("dw 1,4,6");
				lns.Add("dados3: dw 1,1,1");
				lns.Add("start: LEA DX, dado1");
				lns.Add("end:");
				lns.Add("MOV AX,1");

				VM.Inst().InitMaquinaVirtual();
				VM.Inst().Parser(lns.ToArray());

				assercao.IsTrue(VM.Inst().dataLabels.Count == 3 && VM.Inst().labels.Count == 2);
			}
		}


		private static ProcessingSectionDATA singleton = null;

		/// <summary>
		/// Created on the first call and shared by every later call.
		/// </summary>
		public static ProcessingSectionDATA Instance()
		{
			if (singleton == null)
			{
				singleton = new ProcessingSectionDATA();
			}
			return singleton;
		}

		/// <summary>
		/// firstIsDb_Dw_Dq means the line starts with the directive, as in db 0,1,2 under a label
		/// line; then prefix is the first token and the whole line is passed on, its first token
		/// being skipped later. Otherwise a label comes first: for dados3: dw 1,1,1 the tokens are
		/// dados3, dw, 1, 1, 1, prefix is dw and the data text is dw 1,1,1, taken from just after
		/// the colon. A single-token line, such as a bare label, returns false and writes nothing.
		/// </summary>
		public bool GetLabelDATA(string instruction, ref int offsetData, int sectionDataAdress, string labelNameData, bool firstIsDb_Dw_Dq)
		{
			string[] partes = instruction.Split(new string[] { ":", ",", " " }, StringSplitOptions.RemoveEmptyEntries);

			if (partes.Length > 1)
			{
				String prefix = partes[1];

				int idx = 0;

				if (firstIsDb_Dw_Dq)
				{
					idx = 0;
					prefix = partes[0];
				}
				else
				{
					// IndexOf gives -1 when the line has no colon, so idx becomes 0 and the whole
					// line is used.
					idx = instruction.IndexOf(':') + 1;
					prefix = partes[1];

				}

				String prefixDecl = '"'.ToString();

				// Any prefix holding a double quote is replaced by the bare quote, which selects
				// the text case downstream. For example, msg: "hi" has prefix "hi" with its
				// quotes, and that becomes the quote alone.
				if (prefix.Contains(prefixDecl))
				{
					prefix = prefixDecl;
				}


				string dados = instruction.Substring(idx).Trim(' ');

				return ProcessindOneTypeOfData(prefix, dados, ref offsetData, sectionDataAdress, labelNameData);

			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// Writes the items of dados in order and reports whether any item was recognised. The
		/// token split keeps the directive at position 0, which the loop skips. For db 1,2 with
		/// adressSectionData 100 and offsetData 0, bytes go to 100 and 101 and offsetData ends at
		/// 2.
		/// </summary>
		public bool ProcessindOneTypeOfData(string prefix, string dados, ref int offsetData, int adressSectionData, string labelNameDataDef)
		{
			string[] partes = dados.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
			if (partes != null)
			{
				bool read = false;
				long data = 0;

				string prefI = '"'.ToString();
				// A quoted text after db is stored as its character codes, without the quotes,
				// then the items after it, as in db "hello",0.
				int abre = dados.IndexOf(prefI), fecha = dados.LastIndexOf(prefI);
				if (prefix == "db" && fecha > abre)
				{
					foreach (char c in dados.Substring(abre + 1, fecha - abre - 1))
					{
						VM.Inst().SetMemory(adressSectionData + offsetData, c, 8);
						offsetData += 1;
					}
					// The rest after the closing quote gets db put back in front so its first
					// token is again skipped. Example: db "hi",0 writes h and i here, then the
					// call on db,0 writes the 0. This branch returns true whatever the call
					// returns.
					ProcessindOneTypeOfData(prefix, prefix + dados.Substring(fecha + 1), ref offsetData, adressSectionData, labelNameDataDef);
					return true;
				}
				// Starts at 1 because partes[0] holds the directive.
				for (int j = 1; j < partes.Length; j++)
				{

					// The string case writes the whole text and ends the loop, so a text of
					// several words is laid once.
					switch (prefix)
					{
						case "db":

							// GetData returns true whenever it returns at all, so a token it
							// cannot read ends in an exception from Convert, not in a skipped
							// item.
							if (GetData(ref data, partes[j]))
							{
								VM.Inst().SetMemory(adressSectionData + offsetData, (int)data, 8);
								offsetData += 1;
							}

							read = true;

							break;

						case "dw":

							if (GetData(ref data, partes[j]))
							{
								// Two bytes per dw item: dw 1,4,6 advances offsetData by 6.
								VM.Inst().SetMemory(adressSectionData + offsetData, (int)data, 16);
								offsetData += 2;
							}

							read = true;

							break;

						case "dd":

							if (GetData(ref data, partes[j]))
							{
								// dd writes 32 bits of the int cast, four bytes per item.
								VM.Inst().SetMemory(adressSectionData + offsetData, (int)data, 32);
								offsetData += 4;
							}

							read = true;
							break;

						case "dq":

							if (GetData(ref data, partes[j]))
							{
								// dq keeps the full long through SetMemory64Bits instead of
								// casting to int.
								VM.Inst().SetMemory64Bits(adressSectionData + offsetData, data);
								offsetData += 8;
							}

							read = true;
							break;

						case ".float":

							if (partes[j].Contains("."))
							{
								// The literal uses a dot, which is swapped for the current
								// culture's separator so that TryParse, which reads by the current
								// culture, accepts it; under a comma culture 2.5 becomes 2,5. No
								// token holds a comma here, since the split already cut on them.
								String separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
								partes[j] = partes[j].Replace(".", separador);
							}

							// An unreadable number writes nothing and leaves offsetData unchanged,
							// yet read is still set to true.
							if (float.TryParse(partes[j], out float op1))
							{
								Util.Utils.FromNumberFloatToMemory(op1, adressSectionData + offsetData);

								offsetData += 4;
							}

							read = true;

							break;

						case ".double":

							if (partes[j].Contains("."))
							{
								String separador = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
								partes[j] = partes[j].Replace(".", separador);
							}


							if (double.TryParse(partes[j], out double resultD))
							{
								// Eight bytes per double item, the same as dq.
								Util.Utils.FromNumberDOUBLEToMemory(resultD, adressSectionData + offsetData);
								offsetData += 8;
							}

							read = true;

							break;

						case "\"":

							// Copies each character of dados from index 0, quote marks included,
							// one byte per character, stopping early at a char 255 or NUL.
							for (int i = 0; i < dados.Length && dados[i] != (char)255 && dados[i] != 0; i++)
							{
								VM.Inst().SetMemory(adressSectionData + offsetData, (int)dados[i], 8);
								offsetData += 1;
							}

							// The whole text is laid once, however many words it holds.
							j = partes.Length;
							read = true;

							break;
					}



				}
				// exemplo de dado char: p_item_livre db '#'
				if (partes.Length == 1)
				{
					// Only a lone token gets here, because with more tokens the loop above handled
					// them. The apostrophe and quote checks are separate ifs, so a token holding
					// both runs both.
					char apostrofe = '\'';
					char aspas = '\"';

					if (partes[0].Contains(apostrofe.ToString()))
					{
						// The character between the apostrophes: c:'h' stores 104.
						int j = dados.IndexOf(apostrofe) + 1;

						VM.Inst().SetMemory(adressSectionData + offsetData, (int)dados[j], 8);
						offsetData += 1;
						read = true;
					}

					if (partes[0].Contains(aspas.ToString()))
					{
						int i = 0;
						// Like the text case in the loop, copies dados from index 0, one byte per
						// character.
						while (i < dados.Length && dados[i] != (char)255 && dados[i] != 0)
						{
							VM.Inst().SetMemory(adressSectionData + offsetData, (int)dados[i], 8);
							offsetData += 1;
							i++;
						}
						read = true;
					}
				}
				// false when nothing matched, for example an unknown directive, or a lone token
				// with no apostrophe or quote.
				return read;
			}
			return false;
		}


		/// <summary>
		/// Suffix forms: H means hex, B binary; D and O are caught anywhere in the token. "?"
		/// stores 0, and a character in apostrophes, as in db '#', stores its code.
		/// </summary>
		public bool GetData(ref long data, string partes)
		{
			// Checked first, so a character in apostrophes such as '#' is stored as its code and
			// never parsed as a number.
			if (partes.Length > 2 && partes[0] == '\'')
			{
				data = partes[1];
				return true;
			}
			if (partes.Contains("?"))
			{
				// A ? anywhere in the token stores 0.
				data = 0;
				return true;
			}
			// exemplo: db A3H
			if (partes.ToLower().Contains("h") && partes.ToLower().IndexOf("h") == partes.Length - 1)
			{
				// Hex requires the first h to be the last character, so A3H gives 163. Testing hex
				// before binary and decimal lets the digits B and D appear, as in 1BH giving 27.
				data = System.Convert.ToInt64(partes.Replace("h", "").Replace("H", ""), 16);
				return true;
			}// exemplo: db 01100011B
			else if (partes.ToLower().Contains("b") && partes.ToLower().IndexOf("b") == partes.Length - 1)
			{
				// 101B gives 5; a b that is not the last character, as in B1, skips this test.
				data = System.Convert.ToInt64(partes.Replace("b", "").Replace("B", ""), 2);
				return true;
			}// exemplo: db 44D
			else if (partes.ToLower().Contains("d"))
			{
				// Every d is removed before parsing in base 10: 44D gives 44.
				data = System.Convert.ToInt64(partes.Replace("d", "").Replace("D", ""), 10);
				return true;
			}//exemplo: db 44O
			else if (partes.ToLower().Contains("o"))
			{
				// Base 8 after removing every o: 17O gives 15.
				data = System.Convert.ToInt64(partes.Replace("o", "").Replace("O", ""), 8);
				return true;
			}//exemplo: db 35
			else
			{
				// Plain decimal; any other non-numeric text throws FormatException from Convert.
				data = System.Convert.ToInt64(partes, 10);
				return true;
			}
		}

	}

}
