\\ area de um retangulo: largura * altura
largura: dw 12
altura: dw 5
area: dd 0
msg: "area do retangulo 12 x 5:"
MOV AX, word ptr[largura]
MOV BX, word ptr[altura]
MUL BX
LEA DI, area
MOV word ptr[DI], AX
LEA BX, msg
CALL_SYS writeText (BX)
CALL_SYS writeInteger (DI)
CALL_SYS breakline
