\\ chama tres vezes uma sub-rotina que escreve o numero em AX
numero: dd 0
MOV AX,7
CALL escreveNumero
MOV AX,21
CALL escreveNumero
MOV AX,1984
CALL escreveNumero
JUMP fim
escreveNumero: LEA DI, numero
MOV word ptr[DI], AX
CALL_SYS writeInteger (DI)
CALL_SYS breakline
RET
fim: NOP
