\\ escreve 40 letras aleatorias, cada uma com uma cor aleatoria
MOV CX,40
letra: CALL_SYS setColor
CALL_SYS writeRandomChar
LOOP letra
CALL_SYS breakline
