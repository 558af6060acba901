\\ fatorial de 5
resultado: dd 0
msg: "fatorial de 5:"
MOV AX,1
MOV CX,5
fatorial: MUL CX
LOOP fatorial
LEA DI, resultado
MOV word ptr[DI], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
