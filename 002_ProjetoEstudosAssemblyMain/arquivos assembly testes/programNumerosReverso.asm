\\ escreve uma lista de numeros na ordem inversa
lista: dw 1,2,3,4,5
LEA SI, lista
ADD SI,8
MOV CX,5
escreve: CALL_SYS writeWord (SI)
CALL_SYS breakline
SUB SI,2
LOOP escreve
