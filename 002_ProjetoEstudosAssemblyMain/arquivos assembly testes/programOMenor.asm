\\ escreve o menor de dois numeros
numero1: dw 42
numero2: dw 17
menor: dd 0
msg: "o menor entre 42 e 17:"
MOV AX, word ptr[numero1]
MOV BX, word ptr[numero2]
CMP AX,BX
JG escreve
MOV AX,BX
escreve: LEA DI, menor
MOV word ptr[DI], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
