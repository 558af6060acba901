\\ macro que mostra os dois doubles do registrador SIMD xmm0
defnc mostraRegSIMD(xmm0)=>()
CALL_SYS writeDoublePack (xmm0)
CALL_SYS breakline
end defnc
