\\ escreve o menor numero de uma lista
lista: dw 31,7,52,18,9
menor: dd 0
msg: "menor numero da lista:"
LEA SI, lista
MOV AX, word ptr[SI]
MOV CX,5
procura: MOV BX, word ptr[SI]
CMP AX,BX
JG proximo
MOV AX,BX
proximo: ADD SI,2
LOOP procura
LEA DI, menor
MOV word ptr[DI], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
