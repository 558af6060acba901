\\ procura o numero 8 numa matriz 3x3 e escreve a sua posicao (0 a 8)
matriz: dw 1,2,3,4,5,6,7,8,9
posicao: dd 0
msg: "posicao do numero 8 na matriz:"
naoAchou: "numero nao encontrado"
LEA SI, matriz
MOV AX,8
MOV DX,0
MOV CX,9
procura: MOV BX, word ptr[SI]
CMP AX,BX
JE achou
INC DX
ADD SI,2
LOOP procura
LEA BX, naoAchou
CALL_SYS writeText (BX)
JUMP fim
achou: LEA DI, posicao
MOV word ptr[DI], DX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
fim: NOP
