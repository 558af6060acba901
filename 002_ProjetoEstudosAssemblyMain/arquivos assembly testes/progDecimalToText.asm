\\ escreve o numero decimal 13 como texto em binario, com 8 digitos
zero: db 48
um: db 49
msg: "13 em binario:"
LEA BX, msg
CALL_SYS writeText (BX)
MOV AX,13
MOV BX,128
MOV CX,8
digito: MOV DX,AX
AND DX,BX
LEA DI, um
CMP DX,0
JNE escreve
LEA DI, zero
escreve: CALL_SYS writeChar (DI)
SHR BX,1
LOOP digito
CALL_SYS breakline
