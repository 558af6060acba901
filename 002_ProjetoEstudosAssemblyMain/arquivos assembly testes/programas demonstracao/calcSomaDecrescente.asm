\\ soma decrescente: 10 + 9 + ... + 1
resultado: dd 0
msg: "soma de 10 ate 1:"
MOV CX,10
MOV AX,0
soma: ADD AX,CX
LOOP soma
LEA DI, resultado
MOV word ptr[DI], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
