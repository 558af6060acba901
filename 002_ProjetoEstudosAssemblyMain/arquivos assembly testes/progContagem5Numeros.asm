\\ conta de 1 a 5, um numero por linha
numero: dd 0
LEA DI, numero
MOV AX,0
MOV CX,5
conta: INC AX
MOV word ptr[DI], AX
CALL_SYS writeInteger (DI)
CALL_SYS breakline
LOOP conta
