\\ escreve o maior de dois numeros
numero1: dw 42
numero2: dw 17
maior: dd 0
msg: "o maior entre 42 e 17:"
MOV AX, word ptr[numero1]
MOV BX, word ptr[numero2]
CMP AX,BX
JNG escreve
MOV AX,BX
escreve: LEA DI, maior
MOV word ptr[DI], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
