\\ soma 1 a cada numero de um array e escreve o array
numeros: dw 10,20,30,40,50
LEA SI, numeros
MOV CX,5
incrementa: INC word ptr[SI]
ADD SI,2
LOOP incrementa
LEA SI, numeros
MOV CX,5
escreve: CALL_SYS writeWord (SI)
CALL_SYS breakline
ADD SI,2
LOOP escreve
