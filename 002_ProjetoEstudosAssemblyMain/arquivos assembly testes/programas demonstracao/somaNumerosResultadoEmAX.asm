numero1: dw 25
numero2: dw 17
resultado: dd 0
msg: "soma de 25 e 17, resultado em AX:"
MOV AX, word ptr[numero1]
ADD AX, word ptr[numero2]
LEA DX, resultado
MOV word ptr[DX], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DX)
CALL_SYS breakline
